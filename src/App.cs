using MagicCommanderLifeCounter.Core.Services;
using MagicCommanderLifeCounter.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace MagicCommanderLifeCounter.Core
{
    /// <summary>
    /// The app's start: its services, and the main screen as the first screen.
    /// </summary>
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            Mvx.RegisterSingleton<IAppSettings>(new AppSettings());
            RegisterNavigationServiceAppStart<MainViewModel>();
        }
    }
}
