// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ad is fetched or shown, the ads asked to show are counted; a shown or destroyed ad is no longer loaded.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	/// <summary>
	/// Loaded at once here; the real ad loads asynchronously.
	/// </summary>
	public class InterstitialAd
	{
		public static int Shown;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Shown++;
			loaded = false;
		}

		public void Destroy()
		{
			loaded = false;
		}
	}
}
