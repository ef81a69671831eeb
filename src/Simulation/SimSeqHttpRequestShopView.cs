/*
 * Describes the parameterless request to the ShopView.do path and holds its parsed
 * SimJsonShopView. Deserialize parses the reply and stores the result, and cmdDummyServer gets it
 * from a SimSeqDummyServerShopView over two phases. The Get overrides fall back to -1, an empty
 * string and -1 while the result is null.
 */
namespace Simulation {
public class SimSeqHttpRequestShopView : SimSeqHttpRequestBase
{
    private SimJsonShopView __jsonResult;
    private DRAROTEC.SysCommandRequest request_;

    public SimJsonShopView jsonResult
    {
        get { return __jsonResult; }
    }

    protected override string url
    {
        get
        {
            return @"/socialsv/shop/ShopView.do";
        }
    }

    /// <summary>
    /// The request sends no fields.
    /// </summary>
    protected override void setupField_(DRAROTEC.SysHttpRequest httpRequest)
    {
    }

    protected override System.Object Deserialize(string __jsonText)
    {
		DRAROTEC.SysJsonData jsonData = DRAROTEC.SysJsonData.CreateFromJsonText(__jsonText);
		// A client_wait value, when present, goes into the static
		// SimSeqHttpRequestManager.client_wait, which all request classes here share.
		DRAROTEC.SysJsonData clientWaitJson = jsonData.Find("client_wait");
		if (clientWaitJson != null)
		{
			SimSeqHttpRequestManager.client_wait = clientWaitJson.intValue;
		}

        __jsonResult = SimJsonShopViewSerializer.DeserializeJsonData(jsonData);
        return __jsonResult;
    }

    protected override void cmdDummyServer()
    {
        switch (phase)
        {
        case 0:
            WaitSequence(setupDummyServer_(new SimSeqDummyServerShopView(this)));
            ++phase;
            break;
        case 1:
            // as yields null for a result of another type, leaving the Get overrides on their
            // fallbacks.
            __jsonResult = lastRequest.result as SimJsonShopView;
            Done(__jsonResult);
            break;
        }
    }

    protected override int GetResCode()
    {
        if (__jsonResult != null)
            return __jsonResult.res;
        else
            return -1;
    }

    protected override string GetErrorMessage()
    {
        if (__jsonResult != null)
            return __jsonResult.msg;
        else
            return string.Empty;
    }
    
    protected override int GetResStatus()
    {
        if (__jsonResult != null)
            return __jsonResult.stat;
        else
            return -1;
    }
}
} // Simulation
