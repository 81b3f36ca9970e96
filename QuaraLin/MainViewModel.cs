/*
 * Shell view model that holds the current page, an overlay slot and the menu and preset flags, and
 * routes the navigation, settings and back commands. OpenPage maps a string index to a new page
 * view model. OnBackPressed closes the overlay first, then a nested sound-set page, then the menu.
 * Device events change the state: detection opens a connection overlay, and a preset switch
 * rebuilds the current page. A 300 ms dispatcher timer polls the device once OnMainViewLoaded has
 * run. The hamburger and overlay setters together keep the main-menu flag true only while both are
 * closed.
 */
using System;
using System.Windows.Input;
using Avalonia.Threading;
using RalvoTia.Backend;

namespace QuaraLin
{
    public class MainViewModel : BaseViewModel
    {
        /// <summary>
        /// Calls Saber.RefreshInteraction every 300 ms. Only OnMainViewLoaded starts it, and this
        /// class never stops it.
        /// </summary>
        DispatcherTimer connectionTimer = new DispatcherTimer();
        AppSettingsViewModel appViewModel = new AppSettingsViewModel();
        EditableViewModel overlayVM;
        /// <summary>
        /// Starts on the idle page, so the GetType calls in OpenPage and RefreshViews have an
        /// instance on their first call.
        /// </summary>
        BaseViewModel currentPageVM = new IdlePageViewModel();

        bool isSettingsOpen;
        bool isHamburgerOpen;
        bool isOverlayOpen;
        bool isPresetOpen;

        public ICommand OpenSettingsCommand { get; }
        public ICommand BackCommand { get; }
        public ICommand OpenPageCommand { get; }

        public bool ShowQuickPreset
        {
            // Reads straight through to the app model and raises no notification here. The
            // quick-preset handler in the constructor updates IsPresetOpen instead.
            get { return AppModel.ShowQuickPreset; }
        }

        public bool IsPresetOpen
        {
            get { return isPresetOpen; }
            set { isPresetOpen = value; OnPropertyChanged(nameof(IsPresetOpen)); }
        }

        public bool IsSettingsOpen
        {
            set { isSettingsOpen = value; OnPropertyChanged(nameof(IsSettingsOpen)); }
        }

        public bool IsHamburgerOpen
        {
            get
            {
                return isHamburgerOpen;
            }
            set
            {
                // The main menu counts as active only while neither the hamburger menu nor the
                // overlay is open. The IsOverlayOpen setter uses the same rule, so the flag is
                // correct whichever of the two changes last.
                isHamburgerOpen = value; PageLoadedInformer.isInMainMenu = !value && !isOverlayOpen;
                OnPropertyChanged(nameof(IsHamburgerOpen));
                // The quick-preset panel opens with the menu only when the setting is enabled and
                // the current page is neither statistics nor preset. Closing the menu (value
                // false) always takes the else branch and closes the panel.
                if (ShowQuickPreset && value != false && !(CurrentPageVM is StatisticsPageViewModel) && !(CurrentPageVM is PresetPageViewModel))
                {
                    IsPresetOpen = true;
                }
                else
                {
                    IsPresetOpen = false;
                }
                // This runs on both open and close while the crystal-off page is shown. When back
                // closes the menu, this sets 1 and OnBackPressed then sets 0, so 0 is the final
                // value.
                if (CurrentPageVM is CrystalOffViewModel)
                {
                    Saber.CrystalPreviewMode = 1;
                }
            }
        }
        public bool IsOverlayOpen
        {
            get
            {
                return isOverlayOpen;
            }
            set
            {
                // Mirrors the hamburger setter's main-menu rule. This setter leaves IsPresetOpen
                // and the crystal preview unchanged.
                isOverlayOpen = value; PageLoadedInformer.isInMainMenu = !value && !isHamburgerOpen;
                OnPropertyChanged(nameof(IsOverlayOpen));
            }
        }

        public EditableViewModel OverlayVM
        {
            get { return overlayVM; }
            set { overlayVM = value; OnPropertyChanged(nameof(OverlayVM)); }
        }

        public BaseViewModel CurrentPageVM
        {
            get { return currentPageVM; }
            set { currentPageVM = value; OnPropertyChanged(nameof(CurrentPageVM)); }
        }

        public int SelectedPresetNumber
        {
            get
            {
                return Saber.CurrentPresetNumber;
            }
            set
            {
                Saber.CurrentPresetNumber = value;
                OnPropertyChanged(nameof(SelectedPresetNumber));
            }
        }
        public int PresetCount { get { return Saber.PresetCount; } }

        public MainViewModel()
        {
            connectionTimer.Interval = TimeSpan.FromMilliseconds(300);
            // The handler is attached here, but the timer does not tick until OnMainViewLoaded
            // starts it.
            connectionTimer.Tick += (s, e) => { Saber.RefreshInteraction(); };

            Saber.OnPresetSwitched += () =>
            {
                RefreshViews();
            };

            AppModel.OnShowQuickPresetChanged += () =>
            {
                // Uses the same condition as the IsHamburgerOpen setter, recomputed when the
                // setting toggles while the menu state stays as it is.
                IsPresetOpen = IsHamburgerOpen && ShowQuickPreset && !(CurrentPageVM is StatisticsPageViewModel) && !(CurrentPageVM is PresetPageViewModel);
            };


            appViewModel.OnEditFinished += (s) =>
            {
                IsSettingsOpen = false;
            };

            OpenPageCommand = new BaseCommand(OpenPage);
            OpenSettingsCommand = new BaseCommand(OpenSettings);
            BackCommand = new BaseCommand(o =>
            {
                OnBackPressed();
            });

            // Publishes OpenOverlay as the shared hook for showing an editable overlay.
            // OpenConnectionPopup also goes through it for its follow-up prompts.
            CustomWindowProvider.ModifyEditableVM = OpenOverlay;
            CustomWindowProvider.AutoScrollToEnd = AutoScrollViewer.AutoScroll;
            PageLoadedInformer.OnViewLoaded += OnMainViewLoaded;
        }

        private void RefreshViews()
        {
            // Creates a fresh instance of the same page type through its parameterless
            // constructor, which discards the old page's state. A page type without such a
            // constructor makes Activator throw MissingMethodException.
            CurrentPageVM = (BaseViewModel)Activator.CreateInstance(CurrentPageVM.GetType());

            OnPropertyChanged(nameof(SelectedPresetNumber));
            OnPropertyChanged("HasCrystal");
            OnPropertyChanged(nameof(PresetCount));
        }

        protected virtual void OnMainViewLoaded()
        {
            Saber.OnDetected += OpenConnectionPopup;
            connectionTimer.Start();
        }

        bool isFirstCall = true;
        private void OpenPage(object obj)
        {
            // Subscribes to Loaded only on the first navigation, so later calls do not stack
            // duplicate handlers that would each reopen the menu.
            if (isFirstCall)
            {
                isFirstCall = false;
                PageLoadedInformer.Loaded += () =>
                {
                    IsHamburgerOpen = true;
                };
            }
            // Parameters that are not strings are ignored. Each index maps to one page type, for
            // example "3" gives the clash page and "8" the crystal-off page.
            if (obj is string pageIndex)
            {
                BaseViewModel targetPageVM = null;
                switch (pageIndex)
                {
                    case "0":
                        {
                            targetPageVM = new FadePageViewModel();
                            break;
                        }
                    case "1":
                        {
                            targetPageVM = new IdlePageViewModel();
                            break;
                        }
                    case "2":
                        {
                            targetPageVM = new SwingPageViewModel();
                            break;
                        }
                    case "3":
                        {
                            targetPageVM = new ClashPageViewModel();
                            break;
                        }

                    case "4":
                        {
                            targetPageVM = new ButtonPageViewModel();
                            break;
                        }

                    case "5":
                        {
                            targetPageVM = new CrystalOnViewModel();
                            break;
                        }
                    case "6":
                        {
                            targetPageVM = new PresetPageViewModel();
                            break;
                        }


                    case "7":
                        {
                            targetPageVM = new StatisticsPageViewModel();
                            break;
                        }


                    case "8":
                        {
                            targetPageVM = new CrystalOffViewModel();
                            break;
                        }
                }

                // Choosing the page already shown keeps the existing instance and its state and
                // just reopens the menu. Choosing a different type replaces the page with the new
                // instance.
                if (targetPageVM.GetType() != CurrentPageVM.GetType())
                {
                    CurrentPageVM = targetPageVM;
                }
                else
                {
                    IsHamburgerOpen = true;
                }
            }
        }


        /// <summary>
        /// Opens a connection overlay and awaits its Start. Only a true result clears the overlay,
        /// rebuilds the page and checks the factory upload status.
        /// </summary>
        public async void OpenConnectionPopup()
        {
            OverlayVM = new ConnectionViewModel();

            if (await (OverlayVM as ConnectionViewModel).Start(true, true))
            {
                OverlayVM = null;
                // Restores crystal preview mode 1 if the crystal-off page is shown with the menu
                // open.
                if (CurrentPageVM is CrystalOffViewModel && IsHamburgerOpen)
                {
                    Saber.CrystalPreviewMode = 1;
                }
                RefreshViews();
                // Any status other than 10 shows a question overlay, and a status of 6 switches
                // its text to the restore-failed message. The question's callback replaces it with
                // the restore-factory overlay.
                if (Saber.FactoryUploadStatus != 10)
                {
                    string message = AppModel.NewSoundFontRequiredMessage;

                    if (Saber.FactoryUploadStatus == 6)
                    {
                        message = AppModel.RestoreFactoryFailedMessage;
                    }

                    CustomWindowProvider.ModifyEditableVM((new QuestionViewModel(message, () =>
                    {
                        CustomWindowProvider.ModifyEditableVM((new RestoreFactorySettingsViewModel()));
                    })));
                }
            }
        }



        private void OpenSettings(object obj)
        {
            // While a connection or restore overlay is in the slot, settings can be neither opened
            // nor toggled.
            if (OverlayVM is ConnectionViewModel || OverlayVM is RestoreFactorySettingsViewModel) return;

            // Works as a toggle: a visible settings overlay is hidden, and otherwise a new
            // settings instance goes into the overlay slot.
            if (OverlayVM is AppSettingsViewModel && IsOverlayOpen)
            {
                IsOverlayOpen = false;
            }
            else
            {
                OverlayVM = new AppSettingsViewModel();
            }
        }

        private void OpenOverlay(EditableViewModel model)
        {
            // The slot always passes through null before each new model, so bindings see a change
            // even when the same instance is assigned again.
            OverlayVM = null;
            OverlayVM = model;
        }


        protected void OnBackPressed()
        {
            // Back clears one layer per press, in this order: overlay, nested sound-set page, then
            // the menu.
            if (IsOverlayOpen)
            {
                if (OverlayVM is ConnectionViewModel || OverlayVM is RestoreFactorySettingsViewModel) return;
                IsOverlayOpen = false;
            }
            else
            {
                // A sound-set PageSelector of 1 under the clash or button page is stepped back to
                // 0, and the menu stays open.
                if (CurrentPageVM is ClashPageViewModel clashVM && clashVM.FlashVM.SoundSetVM.PageSelector == 1)
                {
                    clashVM.FlashVM.SoundSetVM.PageSelector = 0;
                }
                else if (CurrentPageVM is ButtonPageViewModel buttonVM && buttonVM.SpecialEffectVM.SoundSetVM.PageSelector == 1)
                {
                    buttonVM.SpecialEffectVM.SoundSetVM.PageSelector = 0;
                }
                else
                {
                    IsHamburgerOpen = false;
                }
            }

            // Runs on every path except the early return for a connection or restore overlay, and
            // overrides any 1 the hamburger setter applied just before.
            Saber.CrystalPreviewMode = 0;
        }
    }
}
