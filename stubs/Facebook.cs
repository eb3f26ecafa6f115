// Stand-in for the Facebook SDK (Facebook.Unity): nobody is signed in unless a test sets a profile;
// the Graph API answers from that profile, and what is shared is kept. Nothing reaches Facebook.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET
	}

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface IShareResult : IResult
	{
	}

	public static class FB
	{
		// The signed-in user's fields (id, first_name) and picture; null while nobody is signed in
		public static Dictionary<string, object> Profile;
		public static Texture2D Picture;
		public static List<string> Shared = new List<string>();

		public static bool IsLoggedIn
		{
			get { return Profile != null; }
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			callback(Profile == null ? new Result("Not signed in", null, null) : new Result(null, Profile, Picture));
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			Shared.Add(contentURL + " " + contentTitle + " " + contentDescription);
			callback(new Result(null, new Dictionary<string, object>(), null));
		}

		class Result : IGraphResult, IShareResult
		{
			public string Error { get; }
			public IDictionary<string, object> ResultDictionary { get; }
			public Texture2D Texture { get; }

			public Result(string error, IDictionary<string, object> resultDictionary, Texture2D texture)
			{
				Error = error;
				ResultDictionary = resultDictionary;
				Texture = texture;
			}
		}
	}
}
