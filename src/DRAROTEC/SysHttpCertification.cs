/*
 * On Start, walks the configured certificate stores and logs each store's name, location and the
 * subject of every certificate in it. It then installs a process-wide server certificate
 * validation callback, turns off revocation-list checking and finally raises isSetup. The callback
 * accepts a connection when there are no policy errors at all. It also accepts one whose only
 * error is a chain error, if the chain rebuilds with revocation checking off, and rejects every
 * other case.
 */
using UnityEngine;
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace DRAROTEC
{
	/// <summary>
	/// サーバ証明書認証.
	/// </summary>
	public class SysHttpCertification : SysSingletonBase<SysHttpCertification>
	{
		private const string pemHeader_ = "-----BEGIN CERTIFICATE-----";
		private const string pemFooter_ = "-----END CERTIFICATE-----";

		public TextAsset[] pemFiles;
		public StoreName[] storeNames;

		private bool isSetup_ = false;

		public bool isSetup 
		{ 
			get{ return isSetup_; } 
		}
		
		void Start()
		{
			// ログ用.
			string log = "[Certification]";

			// The loop is bounded by pemFiles but indexes storeNames, so storeNames must have at
			// least as many entries as pemFiles.
			for(int i = 0; i < pemFiles.Length; ++i)
			{
				// Each store is opened in the current user's location, not the machine-wide one.
				X509Store store = new X509Store(storeNames[i], StoreLocation.CurrentUser);
				store.Open(OpenFlags.ReadWrite);
				// すべての証明書を取得
				X509Certificate2Collection collection = store.Certificates;
				// ログ用.
				log += string.Format("Store{0}, name:{1}, location:{2}\n", i, store.Name, store.Location);
				int certiCnt = 0;
				foreach(X509Certificate2 certificate in collection)
				{
					// ログ用. 追加されている証明書名を表示します.
					log += string.Format(" Certificate{0} name:{1}\n", certiCnt, certificate.Subject);
					++certiCnt;
				}
				log += string.Format("------------------\n");

				store.Close();
			}
			
			// ログ出力.
			SysDebug.Log(log);

			// このコールバックはウェブリクエストを受け取る度に呼ばれている.

			System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(cbRemoteCertificateValidation);
			// アクセストークン取得できない
			System.Net.ServicePointManager.CheckCertificateRevocationList = false;

			// Raised only after the callback is installed, so a caller waiting on isSetup never
			// sends requests under the default validation.
			isSetup_ = true;
		}

		/// <summary>
		/// Webリクエストが発生するたびに呼ばれている.
		/// </summary>
		/// <returns><c>true</c>, if remote certificate validation was cbed, <c>false</c> otherwise.</returns>
		/// <param name="sender">Sender.</param>
		/// <param name="certificate">Certificate.証明書</param>
		/// <param name="chain">Chain.チェーン(階層)</param>
		/// <param name="sslPolicyErrors">Ssl policy errors.証明書の認証エラーのフラグ</param>
		bool cbRemoteCertificateValidation(System.Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			if (sslPolicyErrors == SslPolicyErrors.None)
			{
				SysDebug.Log("[Certificate] Success.");
				return true;
			}

			// 失効確認ができない場合のみチェーンを再構築して検証する.
			if (sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors && chain != null && certificate != null)
			{
				// With revocation status ignored, Build returns true only when the rest of the
				// chain (trust, expiry, signatures) still validates.
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				if (chain.Build(new X509Certificate2(certificate)))
				{
					SysDebug.Log("[Certificate] Success.");
					return true;
				}
			}

			// The logged value shows the full flag combination that caused the rejection.
			SysDebug.Log("[Certificate] Failed. {0}", sslPolicyErrors);
			return false;
		}
	}
}
