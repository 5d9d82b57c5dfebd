#pragma warning disable 1591

// The MU library's generated resource class. The app's Resource.UpdateIdValues sets these fields
// to the app's ids; their starting values are the same ids, so they hold even if that never runs.
namespace MU
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		
		public partial class Id
		{
			
			// aapt resource value: 0x7F080004
			public static int btnCancel = 2131230724;
			
			// aapt resource value: 0x7F080058
			public static int btnUpdate = 2131230808;
			
			// aapt resource value: 0x7F08001C
			public static int infoLayout = 2131230748;
			
			// aapt resource value: 0x7F08002A
			public static int pbProgressBar = 2131230762;
			
			// aapt resource value: 0x7F080000
			public static int txtInstructions = 2131230720;
			
			// aapt resource value: 0x7F080059
			public static int txtProgress = 2131230809;
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7F03000C
			public static int activity_prompt_user = 2130903052;
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7F040000
			public static int app_name = 2130968576;
			
			// aapt resource value: 0x7F040003
			public static int promptuser_cancel = 2130968579;
			
			// aapt resource value: 0x7F040001
			public static int promptuser_instructions = 2130968577;
			
			// aapt resource value: 0x7F040002
			public static int promptuser_update = 2130968578;
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7F050000
			public static int AppTheme = 2131034112;
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
