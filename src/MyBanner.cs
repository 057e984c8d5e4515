/*
 * Downloads a banner image and caches its bytes to a file named banner under persistentDataPath.
 * The cached file is shown on the attached UITexture. A tap logs an analytics event and opens a
 * link.
 */
using UnityEngine;
using System.IO;

public class MyBanner : MonoBehaviour
{

	UITexture m_UIBannerTexture;

	public void Init()
	{
		m_UIBannerTexture = transform.GetComponent<UITexture>();
		
		Texture2D texture = new Texture2D(4, 4, TextureFormat.PVRTC_RGBA4, false);
		WWW www = new WWW("https://storage.example/banner.png");
		// Blocks the calling frame until the download completes; Init does not return before then.
		while(!www.isDone){}

		
		string path = string.Empty;
		path = Application.persistentDataPath + "/banner";

		if(www.error == null)
		{
			www.LoadImageIntoTexture(texture);
			FileStream fs = new FileStream(path, FileMode.Create);
			BinaryWriter bw = new BinaryWriter(fs);
			bw.Write(www.bytes);
			fs.Close();
		}

		// Reading from the cache means a failed download still shows the last saved banner; files
		// of 10 bytes or fewer are ignored.
		byte[] BN = System.IO.File.Exists(path) ? System.IO.File.ReadAllBytes(path) : new byte[0];
		
        if (BN.Length > 10)
        {
            Texture2D tt = new Texture2D(16, 16, TextureFormat.PVRTC_RGBA4, false);
            tt.LoadImage(BN);
            m_UIBannerTexture.mainTexture = tt;
            m_UIBannerTexture.MakePixelPerfect();
        }
	}
	
	public void OnClick_TouchBanner()
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor)
		{
			MyFirebase.Log("Banner", ("{\"Stage\":\"" + DEF.HeroBestHeroMode + "\"}"));
			Application.OpenURL("https://promo.example/banner");
		}
	}
}
