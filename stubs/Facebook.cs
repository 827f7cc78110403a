// Stands in for the Facebook SDK (Facebook.Unity). A plain stand-in: there is no sign-in service here;
// only a test account set with FB.SetTestAccount can log in.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {

	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isGameShown);
	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public enum HttpMethod { GET }

	public interface IResult {
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IGraphResult : IResult {
		Texture2D Texture { get; }
	}

	public interface IAppRequestResult : IResult { }

	/// <summary>
	/// The one answer type behind the login and graph results.
	/// </summary>
	class Result : ILoginResult, IGraphResult {
		public string Error { get; set; }
		public bool Cancelled { get; }
		public string RawResult { get; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public Texture2D Texture { get; set; }
	}

	/// <summary>
	/// Answers from the test account, if one is set, or with an error.
	/// </summary>
	public static class FB {

		static string testFirstName;

		public static bool IsLoggedIn { get; private set; }

		/// <summary>
		/// For tests: sets the account a login signs into, by first name. Null clears it and logs out.
		/// </summary>
		public static void SetTestAccount (string firstName)
		{
			testFirstName = firstName;
			if (firstName == null) {
				IsLoggedIn = false;
			}
		}

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			onInitComplete ();
		}

		public static void LogInWithReadPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			if (testFirstName == null) {
				callback (new Result { Error = "no sign-in service here" });
				return;
			}
			IsLoggedIn = true;
			callback (new Result ());
		}

		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			if (!IsLoggedIn) {
				callback (new Result { Error = "not logged in" });
				return;
			}
			Dictionary<string, object> data = new Dictionary<string, object> ();
			data["first_name"] = testFirstName;
			callback (new Result { ResultDictionary = data, Texture = new Texture2D (130, 127) });
		}
	}
}
