/*
 * Forwards calls both to code subscribers and to a configured GameObject. Each public Relay method
 * first invokes its typed delegate, if one is set, and then sends the named message with the same
 * argument to scriptOfMethod through SendMessage. The two routes are independent, so either one
 * may be left unset.
 */
using UnityEngine;
using System ;

/// <summary>
/// 中継メッセージ機構
/// UnityのPlayMaker上で使用できない
/// GameObjectへのSendMessageを汎用で使用する為の中継コンポーネント
/// </summary>
public class RelayMessage : MonoBehaviour
{
	public Action
			onRelay;			// 中継処理(引数無し)
	public Action<bool>
			onRelayWithBool;	// 中継処理(Bool)
	public Action<int>
			onRelayWithInt;		// 中継処理(Int)
	public Action<float>
			onRelayWithFloat;	// 中継処理(Float)
	public Action<GameObject>
			onRelayWithObject;	// 中継処理(GameObject)
	
	/// <summary> メッセージの送り先 </summary>
	[SerializeField]private GameObject		scriptOfMethod ;
	/// <summary> メソッド名（Func( param )式のfuncの部分） </summary>
	[SerializeField]private string			method ;
	
	
	
	/// <summary> メッセージの送り先 </summary>
	public GameObject	ScriptOfMethod
	{
		get { return scriptOfMethod; }
		set
		{
			scriptOfMethod = value;
		}
	}
	
	/// <summary> メソッド名（Func( param )式のfuncの部分） </summary>
	public string	Method
	{
		get { return method; }
		set
		{
			method = value;
		}
	}



	// WMP( WithoutMessageParameter )
	public void Relay()
	{
		if( onRelay != null )
		{
			onRelay();
		}
		// The parameterless relay still goes through SendMessage, passing null as the argument.
		RelayWithParam( null );
	}

	public void RelayWithBool( bool param )
	{
		if( onRelayWithBool != null )
		{
			onRelayWithBool( param );
		}
		RelayWithParam( param );
	}

	public void RelayWithInt( int param )
	{
		if( onRelayWithInt != null )
		{
			onRelayWithInt( param );
		}
		RelayWithParam( param );
	}
	
	public void RelayWithFloat( float param )
	{
		if( onRelayWithFloat != null )
		{
			onRelayWithFloat( param );
		}
		RelayWithParam( param );
	}

	public void RelayWithObject( GameObject param )
	{
		if( onRelayWithObject != null )
		{
			onRelayWithObject( param );
		}
		RelayWithParam( param );
	}

	void RelayWithParam( object param )
	{
		// Without a target or a method name, the SendMessage half is skipped; the delegate has
		// already run by this point.
		if( ( scriptOfMethod != null ) && !string.IsNullOrEmpty( method ) )
		{
			// DontRequireReceiver means a target with no matching method is not treated as an
			// error.
			scriptOfMethod.SendMessage( method , param , SendMessageOptions.DontRequireReceiver );
		}
	}
}
