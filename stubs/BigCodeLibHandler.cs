// Stand-in for the phone's native dialogs and actions (loading dialog, toast, share sheet,
// browser, store rating, promo-code dialog, the G+ button): each call prints one line.
using System;

public class BigCodeLibHandler
{
	static BigCodeLibHandler instance = new BigCodeLibHandler ();

	public static BigCodeLibHandler Instance { get { return instance; } }

	public void ShowLoading (string title, string message)
	{
		Console.WriteLine ("[native] loading: " + title + " - " + message);
	}

	public void DismissLoading ()
	{
		Console.WriteLine ("[native] loading closed");
	}

	public void ShowToast (string message)
	{
		Console.WriteLine ("[native] toast: " + message);
	}

	public void ShareText (string message)
	{
		Console.WriteLine ("[native] share: " + message);
	}

	public void OpenPage (string url)
	{
		Console.WriteLine ("[native] open page: " + url);
	}

	public void RateApp ()
	{
		Console.WriteLine ("[native] store rating page opened");
	}

	public void ShowPromoCodeDialog ()
	{
		Console.WriteLine ("[native] promo code dialog opened");
	}

	public void SetGPlusButtonVisible (bool isVisible)
	{
		Console.WriteLine ("[native] G+ button " + (isVisible ? "shown" : "hidden"));
	}
}
