// Stand-in for the Facebook SDK (FB, FBResult, its delegates and the Facebook namespace's loader
// types): no network is reached; Init calls back at once, Login logs in, Feed prints the post.
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);
public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);

public class FBResult {
}

public class FB {
	static Facebook.IFacebook facebook;

	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			Facebook.FBComponentFactory.GetComponent<Facebook.IOSFacebookLoader>(Facebook.IfNotExist.AddNew);
		}
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback) {
		IsLoggedIn = true;
		Debug.Log("FB: logged in, scope " + scope + (facebook != null ? ", through " + facebook.GetType().Name : ""));
		if (callback != null) {
			callback(new FBResult());
		}
	}

	public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "") {
		Debug.Log("FB: feed posted: link " + link + ", name " + linkName + ", caption " + linkCaption + ", description " + linkDescription + ", picture " + picture);
	}

	// The loader a platform adds: on Start it hands its implementation to FB.
	public abstract class CompiledFacebookLoader : MonoBehaviour {
		protected abstract Facebook.IFacebook fb { get; }

		void Start() {
			facebook = fb;
			Debug.Log("FB: " + facebook.GetType().Name + " loaded");
		}
	}
}

namespace Facebook {
	public interface IFacebook {
	}

	public class IOSFacebook : MonoBehaviour, IFacebook {
	}

	public enum IfNotExist { AddNew }

	// Finds or adds components on the one GameObject that holds the plug-in.
	public class FBComponentFactory {
		public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour, new() {
			GameObject plugin = GameObject.Find("FacebookPlugin") ?? new GameObject("FacebookPlugin");
			T component = plugin.GetComponent<T>();
			return component == null ? plugin.AddComponent<T>() : component;
		}
	}
}
