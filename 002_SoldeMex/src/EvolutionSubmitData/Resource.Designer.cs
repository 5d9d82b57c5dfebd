// Stand-in for the generated resource class of the missing EvolutionSubmitData library (the stock Xamarin
// class-library template strings), in its plainest form.
#pragma warning disable 1591

namespace EvolutionSubmitData
{
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		public partial class String
		{
			
			// aapt resource value: 0x7F020000
			public static int ApplicationName = 2130837504;
			
			// aapt resource value: 0x7F020001
			public static int Hello = 2130837505;
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
