/*
 * Start requests the prefab at path; once the request is done, Update creates it with this
 * object's parent and local pose and then destroys this object.
 */
using UnityEngine;

/// <summary>
/// リソース上のオブジェクトを代理で生成する
/// </summary>
public class ProxyObject : MonoBehaviour
{
	[SerializeField]private string		path;		// 指定するパス
	[SerializeField]private bool		isAsync;	// 非同期

	DRAROTEC.SysResourceRequest		request;		// リクエスト




	void Start()
	{
		if( !string.IsNullOrEmpty( path ) )
		{
			request = DRAROTEC.SysResourceLoader.Load( path , isAsync );
		}
	}


	void Update()
	{
		if( ( request != null ) && request.isDone )
		{
			// トランスフォームを引き継いで生成
			var prefab = request.prefab;

			// If the loaded prefab is null, nothing is created and this object stays.
			if( prefab != null )
			{
				var trans = transform;
				DRAROTEC.SysGameObjectExtension.InstantiateAsChild( prefab , trans.parent , trans.localPosition , trans.localRotation , trans.localScale );
				DestroyObject( gameObject );
			}
		}
	}
}
