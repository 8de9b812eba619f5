// Stand-in for the billing SDK (SDKUnityCore, Product, Response, PayResponse, SDKGameDemo). It
// answers unpaid: it never reports a payment, and its product list is empty until a test fills it.
using System.Collections.Generic;

public class Product
{
	public string name;
	public string price;
	public string rate;
	public string currencyId;
}

public static class SDKUnityCore
{
	public static readonly List<Product> products = new List<Product>();

	public static List<Product> getProductList()
	{
		return products;
	}
}

/// <summary>The keys and types of the SDK's callback messages.</summary>
public static class Response
{
	public const string TYPE = "type";
	public const string DATA = "data";
	public const long LISTENER_TYPE_INIT = 1;
	public const long LISTENER_TYPE_PAY = 2;
}

public static class PayResponse
{
	public const string PRO_NAME = "pro_name";
	public const string PRO_ID = "pro_id";
}

public static class SDKGameDemo
{
	public static string purchased = "";
}
