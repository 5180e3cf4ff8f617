/*
 * Resource dictionary whose XAML is compiled at build time and loaded when constructed.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;

namespace MagicCommanderLifeCounter.Core
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Styles : global::Xamarin.Forms.ResourceDictionary
	{
		public Styles ()
		{
			InitializeComponent ();
		}
	}
}
