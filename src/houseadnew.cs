/*
 * Shows a remote banner ad on an NGUI object and opens its link when the banner is clicked. Start
 * renames an ancestor four levels up, so the object must be nested at least that deep. The banner
 * appears only after both the ad request and the image download finish. A click fetches the target
 * link from the click URL saved during loading.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("NGUI/Interaction/Button")]

public class houseadnew : MonoBehaviour
{

	public int timer;
	public bool destroyads;
	string bannerid = "YOUR_BANNER_ID";
	public int bwidth = 200;
	public int bheight = 166;
	Texture2D bannerimg;
	string bannerurl;
	public float bxp = 0.75f;
	public float byp = 0.4f;
	bool loadedinfo = false;
	float ratioscale;
	float newObjectWidth;
	float newObjectHeight;
	public static UIButton current;
	public Material tempmat;
	
	void  Start ()
	{
		 
		transform.parent.transform.parent.transform.parent.transform.parent.name = "housead";
		
		
		StartCoroutine(loadbanner());
	}
	
	void  OnClick ()
	{
		print ("click");
		StartCoroutine(makeclick ());
	} 

	IEnumerator loadbanner ()
	{
		print (" load" + "http://adserver.example/md.request.php?s=" + bannerid + "&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		WWW www = new WWW("http://adserver.example/md.request.php?s=" + bannerid + "&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		yield return www;
		// The response is split on "-vg-": part 1 is the click URL and part 2 the image URL; a failed
		// request or fewer than three parts leaves no banner.
		string[] arr = www.text.Split(new string[] {"-vg-"}, System.StringSplitOptions.None);
		if (arr.Length < 3) yield break;
		bannerurl = arr[1];
		www = new WWW(arr[2]);
		// LoadImageIntoTexture replaces the texture's size with that of the downloaded image, so
		// 300x250 is only the starting allocation.
		bannerimg = new Texture2D(300, 250, TextureFormat.RGB24, false);
		yield return www;
		www.LoadImageIntoTexture(bannerimg);
		print ("start " + Screen.width);
		
		newObjectWidth = bwidth;
		newObjectHeight = bheight;
		
		
		
		
		loadedinfo = true;
		
		print ("loadbanner");
		
		// The UITexture is added only here, once the image is ready, and it uses tempmat with the
		// banner as its main texture.
		gameObject.AddComponent(typeof(UITexture));
		
		tempmat.mainTexture = bannerimg;
		gameObject.GetComponent<UITexture>().material = tempmat;
		gameObject.GetComponent<UITexture>().shader = null;
		
			}
	IEnumerator makeclick ()
	{
	
		WWW www = new WWW(bannerurl + "&givelink=1");
		yield return www;

		System.Uri link;
		// The reply is opened only if it parses as an absolute http or https URI; anything else is
		// ignored.
		if (System.Uri.TryCreate(www.text.Trim(), System.UriKind.Absolute, out link) &&
		    (link.Scheme == System.Uri.UriSchemeHttp || link.Scheme == System.Uri.UriSchemeHttps))
		{
			Application.OpenURL(link.AbsoluteUri);
		}
	}
	void  OnDestroy ()
	{

		
		print ("bye ads");
	}
	
}
