// Stand-in for the billing plugin GoogleIAB: records what is asked and answers unpaid, so no purchase ever completes.
using System.Collections.Generic;

// calls holds "init" and "purchaseProduct <sku>" in order; the host clears it.
public static class GoogleIAB
{
	public static List<string> calls = new List<string>();

	public static void init(string publicKey) { calls.Add("init"); }
	public static void purchaseProduct(string sku) { calls.Add("purchaseProduct " + sku); }
}
