namespace MagicCommanderLifeCounter.Core.ViewModels
{
    /// <summary>
    /// What the main screen hands to the game screen.
    /// </summary>
    public class IngameParameterViewModel
    {
        public int NumPlayers { get; set; }
    }
}
