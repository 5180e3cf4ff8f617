/*
 * Builds the application object, loading its companion XAML markup when constructed.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;

namespace MagicCommanderLifeCounter.Core
{
    public partial class FormsApp
	{
		public FormsApp()
		{
			InitializeComponent();
		}
	}
}
