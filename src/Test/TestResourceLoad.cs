/*
 * Update steps a phase counter: phase 0 starts an async text-asset load, 1 waits for isDone, 2
 * logs the text, and later phases match no case, so it runs once.
 */
using UnityEngine;


using DRAROTEC;

using Test;
namespace Test {
public class TestResourceLoad : MonoBehaviour
{
    int				phase_;
	SysResourceRequest request_;

    void OnDestroy()
    {
    }
    // Update is called once per frame
    void Update()
    {
	switch (phase_)
	{
		case 0:
			request_ = SysResourceLoader.LoadAsync("Assets/Resources/AssetBundleSetting.txt");
			++phase_;

		break;

		case 1:
		phase_ = 1;
		if(request_.isDone == false)
		{
			break;
		}
		++phase_;

		break;

		case 2:
			TextAsset textAsset = request_.asset as TextAsset;
			SysDebug.Log("{0}", textAsset.text);
		++phase_;



		break;
	}
    }

}
}
