// Stand-in for the app store's billing service: every purchase is answered unpaid. Only a
// test's own call to AnswerPaidForTest makes it answer paid.
using System;

public static class BillingStore
{
	static bool answerPaid;

	public static void AnswerPaidForTest (bool paid)
	{
		answerPaid = paid;
	}

	public static void Reset ()
	{
		answerPaid = false;
	}

	public static void Purchase (string productId, Action<bool> onResult)
	{
		Console.WriteLine ("[billing] " + productId + (answerPaid ? ": paid" : ": not paid"));
		onResult (answerPaid);
	}
}
