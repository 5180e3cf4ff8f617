/*
 * Holds one selectable player name for data binding, plus a corner style of the
 * AdvancedFrame.Corners type. Each setter returns early when the value is unchanged, so change
 * notifications go out only on real changes. SelectNameCommand flips IsSelected.
 */
using System;
using static MagicCommanderLifeCounter.Core.CustomViews.AdvancedFrame;
using MvvmCross.Core.ViewModels;

namespace MagicCommanderLifeCounter.Core.ViewModels
{
    public class PlayerNameViewModel : MvxViewModel
    {
        private string _playerName;
        private bool _isSelected;
        public string PlayerName
        {
            get
            {
                return _playerName;
            }

            set
            {
                // Ordinal comparison, so a name that differs only in letter case counts as new and
                // raises a notification.
                if (string.Equals(_playerName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _playerName = value;
                RaisePropertyChanged(nameof(PlayerName));
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                // SelectNameCommand is also announced as changed, so bound views read the getter
                // again, and the getter builds a new MvxCommand on each read.
                RaisePropertyChanged("SelectNameCommand");
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        private Corners _cornerStyle;
        public Corners CornerStyle
        {
            get { return _cornerStyle; }
            set
            {
                if (_cornerStyle == value)
                    return;

                _cornerStyle = value;
                RaisePropertyChanged(nameof(CornerStyle));
            }
        }
        


        public IMvxCommand SelectNameCommand
        {
            get { return new MvxCommand(DoSelectCommand); }
        }

        private void DoSelectCommand()
        {
            // The setter raises both notifications when the value flips, and the next line raises
            // IsSelected once more.
            IsSelected = !IsSelected;
            RaisePropertyChanged(() => IsSelected);
        }

        public PlayerNameViewModel()
        {
        }
    }
}
