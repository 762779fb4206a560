using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace LORDELIX.Helpers
{
	public static class DEV
	{
		/// <summary>
		/// Returns the Computer Name of the local computer.
		/// </summary>
		/// <returns>String</returns>
		public static string GetComputerName()
		{
			return System.Environment.MachineName;
		}

		/// <summary>
		/// Returns the environment the program runs on, based on the Computer Name.
		/// </summary>
		/// <returns>RUNON</returns>
		public static RUNON RunON() {
			// Exact, case-sensitive match; any other machine gets Production, so Development is
			// never returned.
			if (GetComputerName() == "devbox.example")
				return RUNON.DevVELVABEX;
			else
				return RUNON.Production;
		}


	}
	/// <summary>
	/// Serialized by member name, so renaming a member changes the JSON.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter))]
	public enum RUNON { Development = 0x1, Production = 0x2, DevVELVABEX = 0xb }

}
