/*
 * Posts the market SKU name and device ID to the marketing API, showing the HUD while waiting,
 * then shows a completion popup or the adblock panel depending on the response status. Get
 * separately fetches a URL synchronously and returns the body text.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using AlneZo;
using UnityHTTP;

public class HttpScript : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake so other scripts can call these methods through the static reference.
	/// </summary>
	public static HttpScript Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void PostMarketingClick(){
		Hashtable dicDataPost = new Hashtable();
		dicDataPost.Add("skuName",MarketingScript.MarketSkuName);
		dicDataPost.Add("deviceId",MarketingScript.GetDeviceID());
		if (PhoenixAdblockActivated.Instance.PhoenixAdblockPanel.activeSelf) {
			PhoenixAdblockActivated.Instance.PhoenixAdblockPanel.SetActive(false);
		}
		HudScript.Instance.HudActivated ();

		Request postRequest = new Request("post", MarketingScript.MarketAPI, dicDataPost);

		// Both the null-response return and the normal end deactivate the HUD activated before
		// sending.
		postRequest.Send((request) => {
			Hashtable itm = request.response.Object;
			if(itm == null)
			{
				HudScript.Instance.HudDeactivated();
				return;
			}
			APIScript.RootObjectAPIJsonResponse objResponse = JsonUtility.FromJson<APIScript.RootObjectAPIJsonResponse>(request.response.Text);
			if(objResponse.status){
				string ActivationMessage = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KComImpMsg);
				// Falls back to a fixed message when the stored one is empty.
				if(ActivationMessage == string.Empty)ActivationMessage = "Task Successfully Complete.";
				PopUpButtonSript.UpdateItem(PopUpButtonSript.BtnCondition.CompleteImp,ActivationMessage,true);
			}else{
				// A false status reopens the adblock panel hidden before the request.
				PhoenixAdblockActivated.Instance.PhoenixAdblockPanel.SetActive(true);
			}
			HudScript.Instance.HudDeactivated();
		 });

	}

	public bool MyRemoteCertificateValidationCallback(System.Object sender,X509Certificate certificate,X509Chain chain,SslPolicyErrors sslPolicyErrors){
		// Accepts the certificate only when TLS validation reported no policy errors.
		return sslPolicyErrors == SslPolicyErrors.None;
	}

	public string Get(string url) {
		System.Net.ServicePointManager.ServerCertificateValidationCallback=MyRemoteCertificateValidationCallback;
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        string result = null;

        try
        {

            // Blocks until the reply arrives; any exception leaves result null, so callers receive
            // null.
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                StreamReader reader = new StreamReader(response.GetResponseStream());
                result = reader.ReadToEnd();
            }
        }
        catch
        {

        }

        return result;
    }
}
