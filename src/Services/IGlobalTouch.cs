using System;

namespace MagicCommanderLifeCounter.Core.Services
{
    /// <summary>
    /// Implemented by the platform: raises the handlers on every touch of the screen.
    /// </summary>
    public interface IGlobalTouch
    {
        void Subscribe(EventHandler handler);

        void Unsubscribe(EventHandler handler);
    }
}
