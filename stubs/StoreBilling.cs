// Plain stand-in for the app store's billing: not a store. It prints what it is asked and answers
// unpaid; only a test's own call may set it to answer paid.
using System;

public static class StoreBilling
{
	internal static bool answerPaid;

	/// <summary>
	/// True when the product was paid for.
	/// </summary>
	public static bool Purchase(string productId)
	{
		Console.WriteLine("store: purchase " + productId + " asked, answer " + (answerPaid ? "paid" : "unpaid"));
		return answerPaid;
	}
}
