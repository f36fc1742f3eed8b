namespace Zalvolio
{
	public static class FEngine
	{
		public static class Log
		{
			public static void Write(string s)
			{
				global::Log.Write(s);
			}
		}
	}
}

namespace ZalvolioDataStep
{
	/// <summary>
	/// Placeholder: files import this namespace but use nothing from it.
	/// </summary>
	internal static class Placeholder
	{
	}
}

namespace Kindergarten.Inventory
{
	/// <summary>
	/// Placeholder: files import this namespace but use nothing from it.
	/// </summary>
	internal static class Placeholder
	{
	}
}
