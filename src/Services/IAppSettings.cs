using System.Collections.Generic;

namespace MagicCommanderLifeCounter.Core.Services
{
    public interface IAppSettings
    {
        /// <summary>
        /// The saved names that a player can pick from.
        /// </summary>
        List<string> PlayerNames { get; set; }

        /// <summary>
        /// The names of the six seats, in seat order.
        /// </summary>
        string[] SelectedPlayers { get; set; }

        bool IsPlayerTimerActive { get; set; }

        bool IsCommanderGame { get; set; }

        /// <summary>
        /// Minutes on each player's clock.
        /// </summary>
        int PlayerTime { get; set; }

        int PlayerHealth { get; set; }
    }
}
