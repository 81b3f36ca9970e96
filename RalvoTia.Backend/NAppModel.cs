/*
 * Supplies every interface caption in English or Polish, chosen by one static language code, and
 * keeps that code plus two per-instance display flags in a three-line text file under the user's
 * Documents folder. Building a model reads the file, and creates it first with defaults from the
 * current culture when it is absent. After that, the two flag setters and SetLanguage each raise
 * PropertyChanged and then rewrite the whole file. Every text getter compares the shared language
 * field on each read and caches nothing, so any read after a language change returns the new text.
 * Because language is static while the flags belong to each instance, whichever instance writes
 * last decides what the file holds for all three values.
 */
using System;
using System.ComponentModel;

namespace RalvoTia.Backend
{
    /// <summary>
    /// Settings and interface-text model. The chosen language is held in a static field, so every
    /// instance and every static text property follows the same language. The tooltip and
    /// quick-preset flags live per instance and are saved together with the language in one text
    /// file.
    /// </summary>
    public class NAppModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The "DrateLix" subfolder under the user's Documents folder is created by
        /// ReadSettingsFile when it does not exist, so the first run on a clean machine can still
        /// write the file.
        /// </summary>
        private string settingsFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "DrateLix/appSettings.txt");
        /// <summary>
        /// Starts true, and ReadSettingsFile also uses true when the file has no second line, so
        /// tooltips stay on unless the file says "False".
        /// </summary>
        private bool showTooltips = true;
        /// <summary>
        /// Starts false and is written as "False" on first run. A file that ends after its second
        /// line still reads it back as true, because the missing-line default in ReadSettingsFile
        /// is "true", not this field's value.
        /// </summary>
        private bool showQuickPreset = false;
        /// <summary>
        /// Static, so changing it through any instance changes every text property at once,
        /// including the static ones read without an instance. Only "en" and "pl" are ever set by
        /// SetLanguage or on first run; a file may still hold any other first line.
        /// </summary>
        private static string language = "en";

        /// <summary>
        /// Called after the new value is stored, announced and saved, so a handler that reads
        /// ShowQuickPreset or the settings file sees the new value.
        /// </summary>
        public Action OnShowQuickPresetChanged;

        /// <summary>
        /// The command wraps SetLanguage, so its parameter goes through the same "en"/"pl" check.
        /// </summary>
        public System.Windows.Input.ICommand SetLanguageCommand { get; set; }

        /// <summary>
        /// Per-instance flag, so two NAppModel objects can hold different values. Whichever setter
        /// runs last decides what the shared file holds, together with the static language.
        /// </summary>
        public bool ShowTooltips
        {
            // Returns the field as loaded by ReadSettingsFile or last assigned; the file is not
            // read again here.
            get { return showTooltips; }
            // The value is stored first, then the change is announced, then the file is rewritten.
            // Each assignment rewrites the file, even when the value did not change.
            set
            {
                // Stored before the event, so a PropertyChanged handler that reads ShowTooltips
                // already gets the new value.
                showTooltips = value;
                // The literal must match the property name exactly, or bindings on ShowTooltips
                // keep showing the old value.
                OnPropertyChanged("ShowTooltips");
                // A write failure such as an IOException leaves the setter after the field has
                // changed and listeners have been told, so the file and the interface can then
                // disagree.
                UpdateSettingsFile();
            }
        }

        /// <summary>
        /// Unlike ShowTooltips, this setter also runs OnShowQuickPresetChanged, so outside code can
        /// react to the switch without subscribing to PropertyChanged.
        /// </summary>
        public bool ShowQuickPreset 
        { 
            get { return showQuickPreset; }
            // The value is stored first, then the change is announced, then the file is written,
            // then the callback runs. Keep this order so the callback never sees the file or the
            // property one step behind.
            set
            {
                showQuickPreset = value;
                // Raised before the file write, so bindings update even when the write that
                // follows throws.
                OnPropertyChanged("ShowQuickPreset");
                UpdateSettingsFile();
                // The null-conditional call skips the callback when none is assigned. Because the
                // field is a public delegate, assigning it with = replaces any earlier handler
                // instead of adding one.
                OnShowQuickPresetChanged?.Invoke();
            }
        }

        /// <summary>
        /// The command is set up first, then the file is read. ReadSettingsFile writes the fields
        /// directly, not through the setters, so building the model raises no PropertyChanged, does
        /// not rewrite the file, and does not run OnShowQuickPresetChanged.
        /// </summary>
        public NAppModel()
        {
            // SetLanguage is passed as an Action<object>, which matches its single object
            // parameter.
            SetLanguageCommand = new BaseCommand(new Action<object>(SetLanguage));
            // Any exception from creating the folder or the file also propagates from here, and no
            // model is created.
            ReadSettingsFile();
        }

        /// <summary>
        /// Accepts only the exact, case-sensitive strings "en" and "pl". Null, a non-string
        /// argument, "EN" or any other code is ignored without an error and without writing the
        /// file.
        /// </summary>
        public void SetLanguage(object obj)
        {
            // The as cast gives null instead of throwing when the parameter is not a string, which
            // is what lets the test below ignore it.
            string s = obj as string;
            // For example "pl" passes, while " pl" with a leading space or "Pl" fails and leaves
            // the language unchanged.
            if (s != null && (s == "en" || s == "pl"))
            {
                // Writing the static field changes the text seen by every instance and every
                // static text property, before any event is raised.
                language = s;
                // An empty property name tells WPF bindings that every property changed. One event
                // refreshes all the text properties, since they all derive from the static
                // language.
                OnPropertyChanged(String.Empty);
                // Saved after the notification, so a failed write happens after the interface has
                // already switched.
                UpdateSettingsFile();
            }
        }

        /// <summary>
        /// Each text property follows the same pattern: "pl" gives Polish, the listed other codes
        /// give their own branch, and anything else, including null, falls through to English. The
        /// == on strings compares by value and is null-safe, so an unexpected language value never
        /// throws here.
        /// </summary>
        public string PowerOnCrystalMessage
        {
            get 
            {   
                // Trace: with "pl" the first test returns the Polish caption. With "fr" read from
                // the file, the fourth test returns the two letters "fr". With null or "PL", no
                // test matches and "POWER ON - CRYSTAL" is returned.
                if (language == "pl")
                    return "WŁĄCZANIE - KRYSZTAŁ";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "POWER ON - CRYSTAL";
            }
        }

        /// <summary>
        /// Instance property like PowerOnCrystalMessage, while the section titles that follow are
        /// static; both kinds read the same static field.
        /// </summary>
        public string PowerOffCrystalMessage
        {
            get 
            {   
                if (language == "pl")
                    return "WYŁĄCZANIE - KRYSZTAŁ";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "POWER OFF - CRYSTAL";
            }
        }

        /// <summary>
        /// Static so it can be read without an NAppModel instance. It still follows the static
        /// language field, so it switches as soon as SetLanguage runs on any instance.
        /// </summary>
        public static string PulseChangedMessage
        {
            get 
            {   
                // Before any NAppModel is constructed, language still holds its initializer value
                // "en", so this returns the English sentence.
                if (language == "pl")
                    return "Ustawienia zmienione. Wgraj je, by zobaczyć efekt lub usuń zmiany.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Pulse changed. Upload to see results or discard all changes.";
            }
        }

        /// <summary>
        /// Static, so it can be read as NAppModel.UploadAudioSamplesMessage; its result changes
        /// only when the static language changes.
        /// </summary>
        public static string UploadAudioSamplesMessage
        {
            get
            {
                if (language == "pl")
                    return "Wgraj próbki dźwięku.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Upload audio samples.";
            }
        }

        /// <summary>
        /// Title of a heading pair with CrystalOnSubMessage; the two always switch language
        /// together because they test the same static field.
        /// </summary>
        public static string CrystalOnMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Kryształ - miecz włączony";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Crystal - Saber On";
            }
        }

        /// <summary>
        /// Subtitle for CrystalOnMessage. With "pl" both return Polish, with "en" both return
        /// English.
        /// </summary>
        public static string CrystalOnSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Kolor i efekty kryształu przy mieczu wlączonym";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Crystal colour and effects when saber is on";
            }
        }

        /// <summary>
        /// Subtitle for CrystalOffMessage below. In each language the on and off subtitles differ
        /// only in their last word.
        /// </summary>
        public static string CrystalOffSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Kolor i efekty kryształu przy mieczu wyłączonym";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Crystal colour and effects when saber is off";
            }
        }

        /// <summary>
        /// Title for the saber-off crystal section, paired with CrystalOffSubMessage above.
        /// </summary>
        public static string CrystalOffMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Kryształ - miecz wyłączony";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Crystal - Saber Off";
            }
        }

        /// <summary>
        /// Title of the power on/off section, with PowerOnOffSubMessage as its subtitle. The
        /// instance properties PowerOnMessage and PowerOffMessage give separate captions for each
        /// direction.
        /// </summary>
        public static string PowerOnOffMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Włączanie/wyłączanie";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Power On/Off";
            }
        }

        /// <summary>
        /// Subtitle for PowerOnOffMessage, returned whole with no value inserted.
        /// </summary>
        public static string PowerOnOffSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Efekty przy włączaniu i wyłączaniu miecza";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Saber effects when turning on and off";
            }
        }

        /// <summary>
        /// Title of the blade colour section, with BladeIlluminationSubMessage as its subtitle.
        /// </summary>
        public static string BladeIlluminationMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Podświetlenie Ostrza";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Blade Illumination";
            }
        }

        /// <summary>
        /// Subtitle of the blade colour section. Any code other than "pl", "de", "cz" or "fr" gives
        /// the English text.
        /// </summary>
        public static string BladeIlluminationSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Kolor i efekty ostrza";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Blade colour and effects"; 
            }
        }

        /// <summary>
        /// Title of the blade sound section, paired with BladeSoundsSubMessage.
        /// </summary>
        public static string BladeSoundsMessage
        {
            get 
            {
                if (language == "pl")
                    return "Udźwiękowienie Ostrza";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Blade Sounds"; 
            }
        }

        /// <summary>
        /// Subtitle naming idle and swing sounds. The Polish branch is chosen only for the exact
        /// lower-case code "pl".
        /// </summary>
        public static string BladeSoundsSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Dźwięk główny oraz przy ruchu";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Saber idle and swing sounds"; 
            }
        }

        /// <summary>
        /// Returns the same two texts as the instance property ClashesPlayedMessage. They are
        /// separate getters, so editing one leaves the other as it is.
        /// </summary>
        public static string ClashesMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Uderzenia";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Clashes"; 
            }
        }

        /// <summary>
        /// Subtitle for ClashesMessage; a fixed sentence in each language.
        /// </summary>
        public static string ClashesSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Efekty dźwiękowe i świetlne przy uderzeniu";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Saber effects on hit"; 
            }
        }

        /// <summary>
        /// Title of the button section, followed by ButtonSubMessage.
        /// </summary>
        public static string ButtonMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przycisk";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Button"; 
            }
        }

        /// <summary>
        /// Subtitle for ButtonMessage. With an empty language string read from a blank first line,
        /// it falls through to English.
        /// </summary>
        public static string ButtonSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zachowanie przycisku i akcje specjalne";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Button behaviour and special saber actions"; 
            }
        }

        /// <summary>
        /// Title of the presets section, paired with PresetsSubMessage.
        /// </summary>
        public static string PresetsMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Presety";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Presets"; 
            }
        }

        /// <summary>
        /// Subtitle for PresetsMessage, naming presets and slots.
        /// </summary>
        public static string PresetsSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zarządzanie presetami i slotami";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Presets and slots management"; 
            }
        }

        /// <summary>
        /// Title of the statistics section; it and StatisticsSubMessage are the last static pair
        /// among the section titles.
        /// </summary>
        public static string StatisticsMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Statystyki";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Statistics"; 
            }
        }

        /// <summary>
        /// Subtitle for StatisticsMessage. The captions for the single counters are the instance
        /// properties from TotalSoundsPlayedMessage on.
        /// </summary>
        public static string StatisticsSubMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Dane użytkowania miecza";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Various saber usage data";
            }
        }

        /// <summary>
        /// Instance property, unlike the static section titles above. It is read through an
        /// NAppModel object and is covered by that object's PropertyChanged.
        /// </summary>
        public string AppSettingsMessage
        {
            get 
            {   
                if (language == "pl")
                    return "USTAWIENIA APLIKACJI";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "APP SETTINGS";
            }
        }

        /// <summary>
        /// Capitalised heading in both languages, like AppSettingsMessage.
        /// </summary>
        public string SaberSettingsMessage
        {
            get 
            {   
                if (language == "pl")
                    return "MIECZ ZAAWANSOWANE";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "SABER ADVANCED";
            }
        }

        /// <summary>
        /// Both texts end in "[s]", marking the value next to it as seconds.
        /// </summary>
        public string AutomaticTurnOffTimeMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wyłącz automatycznie po [s]";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Turn off automatically after [s]";
            }
        }

        /// <summary>
        /// The recommendation of under 200 seconds lives only in the text; this getter checks no
        /// timeout value.
        /// </summary>
        public string AutomaticTurnOffTimeHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Jeśli miecz nie wykryje ruchu i nie jest połączony z komputerem/telefonem przez okreslony czas, wyłączy się automatycznie by uniknąć potencjalnego przegrzania. Każdy ruch mieczem zeruje odliczanie, także miecz wyłączy się tylko wtedy, kiedy leży bez ruchu przez dłuższy czas. Zalecane wartości to poniżej 200 sekund.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "If no motion is detected or not connected to a pc/smartphone, the saber will automatically turn off after specified time to prevent it from potentially overheating when a lot of power is used. Any motion by the saber resets the countdown, so it will only turn off when it is standing still for extended period of time. Recommended values are under 200 seconds.";
            }
        }

        /// <summary>
        /// Like AutomaticTurnOffTimeMessage, the unit "[s]" is part of the caption in both
        /// languages.
        /// </summary>
        public string GestureTurnOffTimeMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wyłącz menu gestowe po [s]";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Turn off gesture menu after [s]";
            }
        }

        /// <summary>
        /// The recommended 1 second is fixed in both strings and does not follow any setting.
        /// </summary>
        public string GestureTurnOffTimeHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Menu gestowe można włączyć tylko przez krótki czas po włączeniu miecza. Ta metoda pozwala na zapobieżenie przypadkowym aktywacjom menu gestowego podczas normalnego użytkowania miecza. By włączyć menu gestowe trzeba nacisnąć i ptrzytrzymać przycisk tuż po włączeniu miecza, zanim upłynie ustawiony czas. Po aktywowaniu menu nie ma żadnego limitu czasowego, można spokojnie zmieniać presety. Zalecana wartość to 1 sekunda. To aż nadto czasu, żeby aktywować menu, a bardzo mało na przypadkowe włączenie.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "The gesture menu is only allowed to be entered just after the saber was turned on. This method means that there are no accidental activations during normal operation. To enter gesture menu you need to press the button and hold it just after turning the saber on (before specified time elapsed). Once active, there is no time limit on the gesture menu. Recommended value is 1 second. It is plenty of time when you want to activate it and very little time for accidents.";
            }
        }

        /// <summary>
        /// The name says detected, but both texts announce synchronising. Search by the returned
        /// text, not the name, when looking for it on screen.
        /// </summary>
        public string SaberDetectedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "SYNCHRONIZUJĘ...";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "SYNCHRONISING..."; 
            }
        }

        /// <summary>
        /// The "pl" branch and the English fallback both return "ACCENT SWING", so switching
        /// between those two languages leaves this caption unchanged.
        /// </summary>
        public string AccentSwingMessage
        {
            get 
            {   
                if (language == "pl")
                    return "ACCENT SWING";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "ACCENT SWING";
            }
        }

        /// <summary>
        /// Explains accent swing using the smooth and static swing types that SmoothMessage and
        /// StaticMessage name.
        /// </summary>
        public string AccentSwingHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Accent swing pozwala używać smoothswinga, jednocześnie po przekroczeniu określonego poziomu prędkości ostrza miecz odegra jeden z dźwięków używanych w static swingu.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Accent swing allows the saber to utilise the smooth swing for most of the time, but after the saber moves fast enough (over the specified threshold), it will play a pre-recorded swing sound from the static swing set.";
            }
        }

        /// <summary>
        /// Capitalised action caption in both languages.
        /// </summary>
        public string ModifyColourMessage
        {
            get 
            {   
                if (language == "pl")
                    return "ZMODYFIKUJ KOLOR";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "MODIFY COLOUR";
            }
        }

        /// <summary>
        /// The name says connecting, but the texts are "Loading..." in English and a Polish loading
        /// text.
        /// </summary>
        public string ConnectingMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Ładuję...";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Loading...";
            }
        }

        /// <summary>
        /// Ends with a space because a preset identifier is appended after it. For example,
        /// "Loading preset " + "3" gives "Loading preset 3".
        /// </summary>
        public static string LoadingPresetMessage
        {
            get 
            {   
                // The Polish text keeps the same trailing space, so appending an identifier works
                // alike in both languages. Static, unlike the success and failure texts below.
                if (language == "pl")
                    return "Ładuję preset ";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Loading preset ";
            }
        }

        /// <summary>
        /// Result text after a load; LoadingFailedMessage is its failure counterpart.
        /// </summary>
        public string LoadingSuccessMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Udało się!";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Success!";
            }
        }

        /// <summary>
        /// Failure counterpart of LoadingSuccessMessage. Both are instance properties, while
        /// LoadingPresetMessage before them is static.
        /// </summary>
        public string LoadingFailedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Połączenie nieudane.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Connection failed.";
            }
        }

        /// <summary>
        /// Ends with a question mark in both languages, which makes it a confirmation prompt;
        /// FactoryResetWarningMessage carries the longer warning.
        /// </summary>
        public string ResetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "WGRAĆ USTAWIENIA DOMYŚLNE?";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "UPLOAD DEFAULT SETTINGS?";
            }
        }

        /// <summary>
        /// Warns that preset and sound settings are overwritten and a new sound font uploaded. Only
        /// the text is here; the getter performs no reset.
        /// </summary>
        public string FactoryResetWarningMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Na pewno chcesz to zrobić? Ten proces nadpisze wszystkie Twoje ustawienia presetów, dźwięków i wgra najnowszą ścieżkę dźwiękową.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Are you sure? This will overwrite all your preset settings, sound settngs and upload the newest sound font.";
            }
        }

        /// <summary>
        /// Advice sentence for the time of a reset, with no inserted values.
        /// </summary>
        public string FactoryResetInfoMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Nie odłączaj miecza. Jeśli coś pójdzie nie tak, zawsze możesz spróbować ponownie.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Do not unplug the saber. If something goes wrong you can always try again.";
            }
        }

        /// <summary>
        /// Progress text ending in three dots. Unlike UploadingMessage, it takes no number.
        /// </summary>
        public string UploadPresetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wgrywam ustawienia presetów...";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Uploading preset settings...";
            }
        }

        /// <summary>
        /// Short status ending in three dots, like ConnectingMessage.
        /// </summary>
        public string PreparingMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przygotowuję...";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Preparing...";
            }
        }

        /// <summary>
        /// Starts with "%" because a number is put in front of it. For example, 42 + "% data
        /// uploaded..." gives "42% data uploaded...".
        /// </summary>
        public string UploadingMessage
        {
            get 
            {   
                // The Polish text also begins with "%", so a number can go in front in either
                // language. For example, 42 before it gives "42% danych wgrane...", and 100 before
                // the English text gives "100% data uploaded...".
                if (language == "pl")
                    return "% danych wgrane...";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "% data uploaded...";
            }
        }

        /// <summary>
        /// Final status in both languages, announcing that the saber is being reset.
        /// </summary>
        public string DoneMessage
        {
            get 
            {   
                if (language == "pl")
                    return "GOTOWE! Resetuję miecz...";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "DONE! Resetting saber...";
            }
        }

        /// <summary>
        /// A full sentence ending in a full stop in both languages, unlike the bare labels around
        /// it.
        /// </summary>
        public string ResetStatisticsMessage
        {
            get
            {
                if (language == "pl")
                    return "Zresetuj również statystyki.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Reset statistics as well.";
            }
        }

        /// <summary>
        /// Caption only; the battery value itself is not part of this string.
        /// </summary>
        public string BatteryLevelMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Poziom naładowania";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Battery level";
            }
        }

        /// <summary>
        /// Names the language option in the language currently chosen, so after SetLanguage("pl")
        /// the caption itself is Polish.
        /// </summary>
        public string LanguageMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Język";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Language";
            }
        }

        /// <summary>
        /// Caption for the ShowTooltips option; the flag's value is held in showTooltips, not here.
        /// </summary>
        public string TooltipsMessage
        {
            get
            {
                if (language == "pl")
                    return "Wskazówki";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Tooltips";
            }
        }

        /// <summary>
        /// State word paired with DisabledMessage; this getter does not decide which of the two
        /// applies.
        /// </summary>
        public string EnabledMessage
        {
            get
            {
                if (language == "pl")
                    return "Aktywne";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Enabled";
            }
        }

        /// <summary>
        /// Opposite of EnabledMessage; with a file language of "cz" it returns "cz".
        /// </summary>
        public string DisabledMessage
        {
            get
            {
                if (language == "pl")
                    return "Nieaktywne";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Disabled";
            }
        }

        /// <summary>
        /// Capitalised heading in both languages.
        /// </summary>
        public string AdvancedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "ZAAWANSOWANE";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "ADVANCED";
            }
        }

        /// <summary>
        /// Single-word caption.
        /// </summary>
        public string PreviewMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Podgląd";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Preview";
            }
        }

        /// <summary>
        /// Single-word caption, one of the parameter labels along with SensitivityMessage and
        /// ThresholdMessage.
        /// </summary>
        public string SpeedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Prędkość";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Speed";
            }
        }

        /// <summary>
        /// Single-word caption for a sensitivity value.
        /// </summary>
        public string SensitivityMessage
        {
            get
            {
                if (language == "pl")
                    return "Czułość";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Sensitivity";
            }
        }

        /// <summary>
        /// Same selection order as the if-chains above, written as nested conditionals: "pl" first,
        /// then the other codes, then English as the fallback.
        /// </summary>
        public string ThresholdMessage 
        {
            // Returns the same texts as ActivationThresholdMessage. They are separate getters, so
            // each must be edited on its own.
            get => (language == "pl") ? "Próg aktywacji" : ((language == "de") ? "de" : ((language == "cz") ? "cz" : ((language == "fr") ? "fr" : "Activation threshold")));
        }

        public string TypeMessage 
        {
            // Trace for "cz": not "pl", not "de", equal to "cz", so "cz" is returned. For "en"
            // every test fails and "Type" is returned.
            get => (language == "pl") ? "Typ" : ((language == "de") ? "de" : ((language == "cz") ? "cz" : ((language == "fr") ? "fr" : "Type")));
        }
        public string ForceMessage 
        {
            // Expression-bodied like ThresholdMessage: "pl" gives the Polish word, and anything
            // unmatched gives "Force".
            get => (language == "pl") ? "Siła" : ((language == "de") ? "de" : ((language == "cz") ? "cz" : ((language == "fr") ? "fr" : "Force")));
        }

        public string ColourMessage 
        {
            // Same two texts as StaticSourceMessage, kept in a separate getter.
            get => (language == "pl") ? "Kolor" : ((language == "de") ? "de" : ((language == "cz") ? "cz" : ((language == "fr") ? "fr" : "Colour")));
        }

        /// <summary>
        /// Statistics captions run from here to TotalTimeOnMessage; each returns only the caption,
        /// never the count.
        /// </summary>
        public string TotalSoundsPlayedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Odegrane dźwięki";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Total Sounds Played"; 
            }
        }

        /// <summary>
        /// Count caption for swings.
        /// </summary>
        public string SwingsPlayedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Swingi";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Swings"; 
            }
        }

        /// <summary>
        /// Count caption for whirls, the special swing described in WhirlHelpMessage.
        /// </summary>
        public string WhirlsPlayedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Whirle";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Whirls"; 
            }
        }

        /// <summary>
        /// Same two texts as ClashesMessage, but an instance property rather than a static one.
        /// </summary>
        public string ClashesPlayedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Uderzenia";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Clashes"; 
            }
        }

        /// <summary>
        /// Count caption for deflects.
        /// </summary>
        public string DeflectsPlayedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Odbicia";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Deflects"; 
            }
        }

        /// <summary>
        /// Count caption for ignitions.
        /// </summary>
        public string IgnitionsMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Włączenia";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Ignitions"; 
            }
        }

        /// <summary>
        /// Count caption for button presses.
        /// </summary>
        public string ButtonPressesMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wciśnięcia przycisku";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Button Presses"; 
            }
        }

        /// <summary>
        /// Caption for total time on; the duration itself is not part of the text.
        /// </summary>
        public string TotalTimeOnMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Czas działania";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Total Time On"; 
            }
        }

         /// <summary>
         /// Neither text ends in a space or a colon, unlike RedColourMessage and its siblings, so
         /// anything placed after it needs its own separator.
         /// </summary>
         public string ColourActiveMessage
        {
            get
            {   
                if (language == "pl")
                    return "Kolor aktywny przez";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Colour Active"; 
            }
        }

        /// <summary>
        /// Ends with a colon in both languages so a value can follow directly, as in "Red:" then a
        /// number.
        /// </summary>
        public string RedColourMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Czerwony:";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Red:";
            }
        }

        /// <summary>
        /// Ends with a colon like RedColourMessage.
        /// </summary>
        public string GreenColourMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zielony:";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Green:";
            }
        }

        /// <summary>
        /// Ends with a colon like RedColourMessage.
        /// </summary>
        public string BlueColourMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Niebieski:";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Blue:";
            }
        }

        /// <summary>
        /// Ends with a colon. With the red, green and blue captions it covers the R G B W bars
        /// named in IdleHelpMessage.
        /// </summary>
        public string WhiteColourMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Biały:";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "White:";
            }
        }

        /// <summary>
        /// Caption for the ShowQuickPreset option, whose setter also triggers
        /// OnShowQuickPresetChanged.
        /// </summary>
        public string QuickPresetMessage
        {
            get
            {
                if (language == "pl")
                    return "Szybki Wybór Presetu";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Quick Preset Selection";
            }
        }
        /// <summary>
        /// Capitalised page title.
        /// </summary>
        public string PresetManagerMessage
        {
            get 
            {   
                if (language == "pl")
                    return "MENADŻER PRESETÓW";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "PRESET MANAGER";
            }
        }
        /// <summary>
        /// Single-word caption, separate from PresetManagerMessage.
        /// </summary>
        public string SaberMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Miecz";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Saber";
            }
        }
        /// <summary>
        /// Single-word caption.
        /// </summary>
        public string ManagerMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Menadżer";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Manager";
            }
        }
        /// <summary>
        /// Capitalised action caption. SaveCurrentPresetMessage is a sentence-case variant with
        /// different wording.
        /// </summary>
        public string SavePresetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "ZAPISZ PRESET";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "SAVE PRESET";
            }
        }
        /// <summary>
        /// Question text for a delete confirmation; nothing is deleted here.
        /// </summary>
        public string AskDeletePresetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Czy na pewno chcesz permanentnie usunąć ten preset?";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Are you sure that you want to permanently delete this preset?";
            }
        }
        /// <summary>
        /// Question text for replacing the current preset on the saber.
        /// </summary>
        public string AskUploadPresetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Czy na pewno chcesz zamienić obecny preset w swoim mieczu?";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Are you sure you want to replace the current preset on your saber?";
            }
        }
        /// <summary>
        /// Sentence-case action caption.
        /// </summary>
        public string SaveCurrentPresetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zapisz obecny preset";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Save current preset";
            }
        }

        /// <summary>
        /// Help text for the preset manager page; a long fixed string with no inserted values.
        /// </summary>
        public string PresetManagerHelpMessage
        {
            get
            {
                if (language == "pl")
                    return "W menadżerze presetów możesz przechowywać swoje zestawy ustawień. Dodaj nowe bezpośrednio z miecza lub wykorzystując plik presetu. Zapisane tutaj presety możesz wgrać do miecza w dowolnym momencie lub zapisać je do pliku by podzielić się z przyjaciółmi.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Here you can store your presets. You can add new presets by downloading them from your saber or using a preset file. You can then upload the preset to your saber whenever you like or save it in a file to share with friends.";
            }
        }

        /// <summary>
        /// Caption paired with CurrentlyActivePresetHelpMessage.
        /// </summary>
        public string CurrentlyActivePresetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Obecnie aktywny preset";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Currently Active Preset";
            }
        }

        /// <summary>
        /// Help text that refers to buttons on the right side of the app; this getter does not
        /// control that layout.
        /// </summary>
        public string CurrentlyActivePresetHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "To preset, który teraz edytujesz. Edytowany preset możesz zmienić tutaj lub poprzez przyciski na prawej krawędzi aplikacji.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "This is the preset you are currently editing. You can change it to a different one here or using the buttons on the right side of the app.";
            }
        }

        /// <summary>
        /// Caption paired with FirstSlotHelpMessage.
        /// </summary>
        public string FirstSlotMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Pierwszy slot";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "First Slot";
            }
        }

        /// <summary>
        /// Describes the first slot, chosen by a short press at power-on and changeable through the
        /// gesture menu.
        /// </summary>
        public string FirstSlotHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "To pierwszy slot, który jest zawsze dostępny, aktywowany poprzez włączenie miecza krótkim wciśnięciem przycisku. Aktywuje wybrany preset. Możesz ten preset zmienić tutaj, lub używając menu gestowego, jeśli jest aktywne. Menu gestowe pozwala zmienić przypisany preset bezpośrednio w mieczu, bez konieczności podłączania go do komputera.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "This is the first slot, which is always available, activated when turning the saber on with a short press. It activates the selected preset. You can change the preset here or using the gesture menu if enabled. The gesture menu allows you to assign different presets to this slot directly on your saber, without the app.";
            }
        }

        /// <summary>
        /// Caption paired with SecondSlotHelpMessage.
        /// </summary>
        public string SecondSlotMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Drugi slot";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Second Slot";
            }
        }

        /// <summary>
        /// Describes the optional second slot, chosen by a longer press. The text says that with it
        /// disabled the first slot is always used.
        /// </summary>
        public string SecondSlotHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "To drugi slot, który możesz aktywowac przy włączaniu miecza dłuższym wciśnięciem przycisku, którego minimalny czas trwania możesz tutaj okreslić. Ten slot jest opcjonalny i możesz go wyłączyć, wtedy miecz będzie aktywował siię zawsze na pierwszym slocie, niezależnie od tego jak długo wciskany był przycisk przy włączaniu miecza.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "This is the second slot that you activate when turning the saber on with a slightly longer press, the minimum length of which you can change here. This slot is optional and you can disable it entirely, then the saber will always activate on first slot.";
            }
        }

        /// <summary>
        /// Caption for the gesture menu, whose timing GestureTurnOffTimeHelpMessage describes.
        /// </summary>
        public string GestureMenuMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Menu gestowe";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Gesture Menu";
            }
        }

        /// <summary>
        /// Action caption; RestoreFactoryFailedMessage is the text for a failed restore.
        /// </summary>
        public string RestoreFactoryMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przywróć ustawienia fabryczne";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Restore factory settings";
            }
        }

        /// <summary>
        /// Failure text that recommends repeating the factory restore.
        /// </summary>
        public string RestoreFactoryFailedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wygląda na to, że coś poszło nie tak podczas przywracana ustawień fabrycznych. Zalecane jest przywrócenie ustawień fabrycznych przed użyciem miecza.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "It seems that something went wrong when restoring factory settings. It is recommended to restore factory settings before further use of your saber.";
            }
        }
        /// <summary>
        /// Long notice asking for a factory settings restore; the getter only returns the text.
        /// </summary>
        public string NewSoundFontRequiredMessage
        {
            get
            {
                if (language == "pl")
                    return "Ze względu na zmiany w tej wersji aplikacji i reorganizajcę plików, żeby usprawnić proces synchronizacji z mieczem, konieczne jest wgranie ustawień fabrycznych. Przepraszam za tę niedogodność. Aplikacja nie będzie działać poprawnie bez ponownego wgrania ustawień. Możesz to również zrobić ręcznie w zakładce Presety.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Due to changes in this version of the app and file reorganisation to provide quicker synchronisation with the saber, a factory settings restore is necessary. I'm sorry for the inconvenience. The app will not work properly before the settings are updated. You can do it manually in the presets page.";
            }
        }
        /// <summary>
        /// Capitalised caption for the power-on side; PowerOffMessage is its counterpart.
        /// </summary>
        public string PowerOnMessage
        {
            get 
            {   
                if (language == "pl")
                    return "WŁĄCZANIE";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "POWER ON";
            }
        }

        /// <summary>
        /// Help for the power on/off section, covering sound choice and fade speed.
        /// </summary>
        public string PowerOnOffHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wybierz dźwięk odgrywany przy włączeniu/wyłączaniu miecza. Dopasuj prędkość rozjaśniania/ściemniania koloru od powolnego do natychmiastowego.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Select the sound that plays when turning the saber on/off. Adjust the fade in/out speed from slow to instant."; 
            }
        }

        /// <summary>
        /// Capitalised heading for the blink effect explained in PowerOnOffBlinkHelpMessage.
        /// </summary>
        public string PowerOnOffBlinkMessage
        {
            get 
            {   
                if (language == "pl")
                    return "EFEKT BŁYSKU";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "BLINK EFFECT";
            }
        }

        /// <summary>
        /// Describes three draggable dots for blink start, peak and end, all placed within the
        /// fade.
        /// </summary>
        public string PowerOnOffBlinkHelpMessage 
        {
            get 
            {   
                if (language == "pl")
                    return "Ustaw kolor błysku przy włączaniu/wyłaczaniu i dostosuj jego umieszczenie na pasku koloru poniżej. Trzy kropki, które możesz przeciągać reprezentują początek błysku, jego szczyt jasności oraz koniec. Cały błysk mieści się w procesie rozjaśniania/ściemniania ostrza, także jego prędkość również ma wpływ na jego dzialanie. Dopasuj obie opcje tak, by osiągnąć zamierzony efekt.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Set the colour of blink on power on/off and adjust the blink on the progress bar below. The three dots represent the start of the blink, its maximum and end. They are contained within the power on/off blink speed, so adjust both options to get the desired effect.";
            }
        }

        /// <summary>
        /// Counterpart of PowerOnMessage.
        /// </summary>
        public string PowerOffMessage
        {
            get 
            {   
                if (language == "pl")
                    return "WYŁĄCZANIE";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "POWER OFF";
            }
        }

        /// <summary>
        /// Single-word caption.
        /// </summary>
        public string EffectsMessage 
        {
            get 
            {   
                if (language == "pl")
                    return "Efekty";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Effects";
            }
        }

        /// <summary>
        /// Help text naming the colour wheel and the R G B W bars.
        /// </summary>
        public string IdleHelpMessage 
        {
            get 
            {   
                if (language == "pl")
                    return "Ustaw główny kolor klikając na kółku lub przeciągając konkretne kolory korzystając z pasków R G B W.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Set the main colour by clicking on the colour wheel or dragging individual colours using the R G B W bars."; 
            }
        }
        /// <summary>
        /// Capitalised heading, explained by FlickerHelpMessage.
        /// </summary>
        public string FlickerMessage
        {
            get 
            {   
                if (language == "pl")
                    return "EFEKT MIGOTANIA";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "FLICKER EFFECT";
            }
        }

        /// <summary>
        /// Capitalised option word. With MainMessage it names the two flicker colours in
        /// FlickerHelpMessage.
        /// </summary>
        public string WhiteMessage
        {
            get 
            {   
                if (language == "pl")
                    return "BIAŁY";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "WHITE"; 
            }
        }

        /// <summary>
        /// The other flicker colour option beside WhiteMessage.
        /// </summary>
        public string MainMessage
        {
            get 
            {   
                if (language == "pl")
                    return "GŁÓWNY";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "MAIN"; 
            }
        }

        /// <summary>
        /// Help naming random or regular flickers and a main or white colour.
        /// </summary>
        public string FlickerHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Stwórz efekt migotania. Wybierz typ - losowe lub regularne błyski. Zdefiniuj kolor - albo główny kolor miecza lub biały.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Create a flickering effect. Select the type - either random flickers or regular ones. Specify the colour - either the main blade colour or white.";
            }
        }
        /// <summary>
        /// Capitalised heading, explained by BreathingHelpMessage.
        /// </summary>
        public string BreathingMessage
        {
            get 
            {   
                if (language == "pl")
                    return "EFEKT ODDYCHANIA";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "BREATHING EFFECT";
            }
        }

        /// <summary>
        /// Advises setting intensity to maximum to compare the breathing types.
        /// </summary>
        public string BreathingHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Stwórz efekt oddechu ostrza. Jego typ określa kształt oddechu - by zobaczyć różnicę pomiędzy posczególnymi typami najlepiej ustawić intensywność na maximum i sprawdzić każdą z opcji.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Create a breathing effect. The type specifies the shape of breathing. To easily see the difference between the types it is best to temporarily set intensity to max and check out all of them.";
            }
        }

        /// <summary>
        /// Capitalised heading, explained by DynamicColourHelpMessage.
        /// </summary>
        public string DynamicColourMessage
        {
            get 
            {   
                if (language == "pl")
                    return "DYNAMICZNY KOLOR";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "DYNAMIC COLOUR";
            }
        }

         /// <summary>
         /// The text explains that the added colour is capped at the maximum. Its worked case is
         /// full red on red, where the effect shows nothing.
         /// </summary>
         public string DynamicColourHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Efekt dynamicznego koloru spina prędkość poruszania się miecza z wybranym kolorem i dodaje go do koloru głównego miecza. Miej na uwadze, że jeżeli kolor wynikowy przekroczyłby maximum miecza, zostanie on automatycznie przycięty. Na przykład jeśli główny kolor ostrza ustawiony jest na maksymalnie czerwony, a efekt dynamicznego koloru również ustawioony jest na kolorze czerwonym, nie będzie miał on żadnego efektu.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "The dynamic colour effect binds the speed at which you move your saber to the colour you selected and adds it to the main colour. Keep in mind that if the resulting colour would go over the limit, it will get culled. So if you set your main blade colour to maximum red and then try the dynamic colour effect also with only red, there will be no effect.";
            }
        }
        /// <summary>
        /// Capitalised heading for the base sound.
        /// </summary>
        public string MainSoundMessage
        {
            get 
            {   
                if (language == "pl")
                    return "DŹWIĘK GŁÓWNY";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "MAIN SOUND";
            }
        }

        /// <summary>
        /// Capitalised heading for choosing among StaticMessage, DynamicMessage and SmoothMessage.
        /// </summary>
        public string SwingTypeMessage
        {
            get 
            {   
                if (language == "pl")
                    return "AKTYWNY TYP";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "SWING TYPE";
            }
        }

        /// <summary>
        /// Describes the three swing types in the order static, dynamic, smooth.
        /// </summary>
        public string SwingTypeHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wybierz jeden z trzech trybów swing. Statyczny odgrywa wygrane przez Ciebie dźwięki oraz pozwala na wykrywanie ciągłego ruchu i zastąpienie zestawu dźwięków innym. Swing dynamiczny moduluje częstotliwość oraz głośność podstawowego dźwięku miecza w zależności od prędkości ruchu ostrza. Typ smooth to połączenie pozostałych dwóch trybów - używa nagrane wcześniej dźwięk, modulując go i zmieniając w zależności od ruchów mieczem.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Select one of the three available swing types. Static type plays back pre-recorded sounds of your choosing, including the ability to detect continuous movement as whirl and play different sounds. Dynamic type modulates the pitch and volume of the base sound your saber makes depending on the velocity of the saber. Smooth type is a combination of the first two - it uses a different pre-recorded set of sounds and modulates and switches them accorind to your saber movement.";
            }
        }

        /// <summary>
        /// First of the three swing type captions.
        /// </summary>
        public string StaticMessage
        {
            get 
            {   
                if (language == "pl")
                    return "STATYCZNY";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "STATIC";
            }
        }

        /// <summary>
        /// Second of the three swing type captions.
        /// </summary>
        public string DynamicMessage
        {
            get 
            {   
                if (language == "pl")
                    return "DYNAMICZNY";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "DYNAMIC";
            }
        }

        /// <summary>
        /// The "pl" branch and the English fallback both return "SMOOTH", so this caption does not
        /// change between those two languages.
        /// </summary>
        public string SmoothMessage
        {
            get 
            {   
                if (language == "pl")
                    return "SMOOTH";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "SMOOTH";
            }
        }

        /// <summary>
        /// Capitalised caption for whirl; WhirlHelpMessage explains the count of consecutive
        /// swings.
        /// </summary>
        public string WhirlMessage
        {
            get 
            {   
                if (language == "pl")
                    return "WIROWANIE";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "WHIRL";
            }
        }

        /// <summary>
        /// Help stating that the whirl counter resets when the direction changes.
        /// </summary>
        public string WhirlHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Dźwięk wirowania zastąpi zwykłe dźwięki po wykonaniu X z nich pod rząd. Miej na uwadze, że miecz wykrywa gwałtowne zmiany kierunku i zresetuje wtedy licznik. Oznacza to, że dźwięk wirowania jest aktywowany tylko w wyniku długich ruchów - jak wykonywanie młynków.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Whirl sounds are a special type that will replace the swing sounds after you perform X amount of consecutive swings. Keep in mind that when you change direction the counter will reset. This means that whirls do not get activated when you swing the saber back and forth, but rather performa continuous move - like spinning.";
            }
        }
        /// <summary>
        /// Caption for the frequency modulation switch; ModulationThresholdMessage and
        /// ModulationIncrementMessage label its two values.
        /// </summary>
        public string EnableFrequencyModulationMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Modulacja częstotliwości";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Enable frequency modulation";
            }
        }

        /// <summary>
        /// The 0-127 speed range and the example threshold of 80 are text only; the getter computes
        /// nothing from them.
        /// </summary>
        public string EnableFrequencyModulationHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Modulacja częstotliwości dodatkowo zmodyfikuje częstotliwość odgrywanego dźwięku po przekroczeniu progu. Prędkość miecza reprezentowana jest w zakresie 0-127. Ustawienie progu aktywacji na 80 oznacza, że miecz zacznie modulować częstotliwość powyżej teju wartości. Przyrost wartości oznacza ilość herców na jednostkę prędkości powyżej progu aktywacji.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Frequency modulation will additionally modify the sounds you selected by speeding them up after the saber moves over certain speed. The saber speed is represented in 0-127 range. Setting the threshold to 80 means that the saber will start to modulate the frequency when the speed iis over that value. The increment is the amount of Hz per unit of speed over the threshold."; 
            }
        }

        /// <summary>
        /// Caption for the threshold described in EnableFrequencyModulationHelpMessage.
        /// </summary>
        public string ModulationThresholdMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Próg modulacji";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Modulation threshold";
            }
        }

        /// <summary>
        /// The Polish text is shortened with a trailing full stop, while the English one is written
        /// out.
        /// </summary>
        public string ModulationIncrementMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przyrost częst.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Modulation increment";
            }
        }
        /// <summary>
        /// Caption for the velocity switch option.
        /// </summary>
        public string EnableVelocitySwitchMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zmiana od prędkości";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Enable velocity switch";
            }
        }

        /// <summary>
        /// Speed figures such as 20 and the 0-127 range are fixed text, not values read from any
        /// setting.
        /// </summary>
        public string EnableVelocitySwitchHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Włączenie tej opcji pozwala mieczowi na zmianę dźwięku na następny po pokonaniu pewnego dystansu. Próg aktywacji reprezentuje minimalną prędkość (z zakresu 0-127 w mieczu) przy której miecz liczy w górę. Powyżej tej wartości licznik jest zwiększany, poniżej jest zmniejszany. Jeżeli prędkość miecza spadnie poniżej 20, licznik jest zerowany. Próg zmiany określa minimalną wartość licznika, przy której następuje zmiana dźwięku. Zalecana wartość to 200";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Enabling this option allows the saber to change the sound to the next one after a certain amount of mocement has been reached. The threshold represents the minimum speed (from 0-127 range of the saber) at which the distance is being counted up. When the saber is over this limit, the distance counter is counting up. When it is under this limit, the counter counts down. If saber speed gets under 20, the counter gets reset to zero. Switch threshold represents the minimum value that the counter needs to reach to trigger a sound change. Recommended is 100.";
            }
        }

        /// <summary>
        /// Caption for the counter value that triggers a sound change.
        /// </summary>
        public string VelocitySwitchThresholdMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Próg zmiany";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Switch threshold";
            }
        }

        /// <summary>
        /// Caption for the minimum speed at which counting happens.
        /// </summary>
        public string VelocitySwitchCountingThresholdMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Próg naliczania";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Counting threshold";
            }
        }

        /// <summary>
        /// Caption for the option that reveals the settings explained in
        /// ShowVeryAdvancedHelpMessage.
        /// </summary>
        public string ShowVeryAdvancedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Bardzo zaawansowane";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Show very advanced";
            }
        }

        /// <summary>
        /// Names low and high threshold, increment, minimum switch time and activation threshold,
        /// the captions that follow.
        /// </summary>
        public string ShowVeryAdvancedHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Te ustawienia reprezentują podstawowe warunki przełączania dźwięków. Miecz przełączy dźwięk po tym, jak jego prędkość przekroczy górny próg, a następnie spadnie poniżej dolnego. Przyrost reprezentuje szybkość, z jaką dźwięk nadąża za ruchem miecza. Minimalny czas przełączania nie pozwala na przełączenie dźwięku wcześniej, niż po upłynięciu tego czasu. Próg aktywacji określa granicę, po przekroczeniu której zaczyna działać ta opcja. Prędkość miecza zawiera się w przedziale 0-127, także jeśli porusza się wolniej niż np. 15, to nie będzie odgrywał żadnych dźwięków, bo i tak ich głośność byłaby bardzo mała";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "These settings represent the base switching conditions. The saber switches sound after its speed goes over the high threshold and then under the low threshold. Increment represents the speed at which the sound volume change follows the movement. Minimum switch time is the minimum delay after last sound switch. Activation threshold represents the minimum value that activates the swing. Saber speed is within 0 - 127, so if it is moving slower than for example 15, it won't be playing swings since they would be too quiet to hear anyway. "; 
            }
        }

        /// <summary>
        /// Pairs with HighThresholdMessage.
        /// </summary>
        public string LowThresholdMessage
        {
            get
            {
                if (language == "pl")
                    return "Dolny próg";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Low threshold";
            }
        }

        /// <summary>
        /// Pairs with LowThresholdMessage.
        /// </summary>
        public string HighThresholdMessage
        {
            get
            {
                if (language == "pl")
                    return "Górny próg";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "HighThreshold";
            }
        }

        /// <summary>
        /// Single-word caption for the increment value.
        /// </summary>
        public string IncrementMessage
        {
            get
            {
                if (language == "pl")
                    return "Przyrost";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Increment";
            }
        }
        /// <summary>
        /// Abbreviated caption in both languages.
        /// </summary>
        public string MinimumSwitchTimeMessage
        {
            get
            {
                if (language == "pl")
                    return "Min czas przełączania";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Min switch time";
            }
        }
        /// <summary>
        /// Same texts as ThresholdMessage.
        /// </summary>
        public string ActivationThresholdMessage
        {
            get
            {
                if (language == "pl")
                    return "Próg aktywacji";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Activation threshold";
            }
        }

        /// <summary>
        /// Capitalised heading for the clash effect section.
        /// </summary>
        public string ClashMessage 
        {
            get 
            {   
                if (language == "pl")
                    return "EFEKT PRZY UDERZENIU";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "CLASH EFFECT";
            }
        }
        /// <summary>
        /// Caption for the crystal flash; CrystalFlashBindMessage and CrystalFlashNoneMessage are
        /// its options.
        /// </summary>
        public string CrystalFlashMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Błysk Kryształu";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Crystal Flash";
            }
        }

        /// <summary>
        /// The English text matches BindToBladeMessage, but the Polish texts of the two differ, so
        /// they are not interchangeable.
        /// </summary>
        public string CrystalFlashBindMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Jak ostrze";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Bind To Blade";
            }
        }

        /// <summary>
        /// Option for no crystal flash; English "None".
        /// </summary>
        public string CrystalFlashNoneMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Żaden";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "None";
            }
        }
        /// <summary>
        /// Capitalised option word; FlashTypeHelpMessage contrasts it with the static type.
        /// </summary>
        public string AdaptiveMessage
        {
            get 
            {   
                if (language == "pl")
                    return "ADAPTYWNY";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "ADAPTIVE";
            }
        }

        /// <summary>
        /// Help text stating three flashes at even gaps; the count is text here, not a setting.
        /// </summary>
        public string FlashHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Efekt błysku przy uderzeniu. Wybierz próg aktywacji - im wyżej, tym mniej czuł jest miecz. Wysokie wartości są szczególnie zalecane jeśli mieczem będą wykonywane ćwiczenia, bo zapobiegną przypadkowym aktywacjom. Efekt wykonuje 3 błyski z wybranym kolorem, w równych odstępach czasowych określonych przez jego prędkość.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Flash on clash effect. Select the detection threshold - the higher the less sensitive the saber is. High values are recommended, especially when doing heavy exercise with the saber, to prevent accidental activations. The effect causes the saber to flash 3 times with selected colours, in even time gaps defined by its speed."; 
            }
        }

        /// <summary>
        /// Explains static versus adaptive flash types.
        /// </summary>
        public string FlashTypeHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Tryb statyczny oznacza, że każdy dźwięk będzie używał tych samych kolorów oraz prędkości błysków. Wybór trybu adaptywnego pozwala na ustawienie kolorów oraz prędkości dla każdego dźwięku osobno.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Static type means that all sounds will use the same flicker speed and colours. Selecting adaptive allows you to change the flicker speed and colours for each sound individually."; 
            }
        }
        /// <summary>
        /// Sentence-case caption; TackleCapitalMessage is its capitalised heading form.
        /// </summary>
        public string TackleMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zwarcie";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Tackle";
            }
        }

        /// <summary>
        /// Capitalised heading form of TackleMessage.
        /// </summary>
        public string TackleCapitalMessage
        {
            get 
            {   
                if (language == "pl")
                    return "EFEKT W ZWARCIU";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "TACKLE EFFECT";
            }
        }

        /// <summary>
        /// One-sentence help for the tackle effect.
        /// </summary>
        public string TackleHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Ta opcja pozwala na zasymulowanie efektu zwarcia dwóch ostrzy.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "This option allows to simulate two sabers in contact effect.";
            }
        }

        /// <summary>
        /// Sentence-case caption; DeflectCapitalMessage is its heading form.
        /// </summary>
        public string DeflectMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Odbicie";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Deflect";
            }
        }

        /// <summary>
        /// Capitalised heading form of DeflectMessage.
        /// </summary>
        public string DeflectCapitalMessage
        {
            get 
            {   
                if (language == "pl")
                    return "EFEKT ODBICIA";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "DEFLECT EFFECT";
            }
        }

        /// <summary>
        /// One-sentence help for the deflect effect.
        /// </summary>
        public string DeflectHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Opcja symulująca odbicie strzały dźwiękiem i błyskami";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "This option simulates bolt deflection with sound and flash effects.";
            }
        }

        /// <summary>
        /// Short word returned on its own; English gives "On".
        /// </summary>
        public string OnMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przy";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "On";
            }
        }
        /// <summary>
        /// Capitalised heading; its four options follow, from AlwaysOnMessage to
        /// WhenSaberOffMessage.
        /// </summary>
        public string ButtonLedMessage
        {
            get 
            {   
                if (language == "pl")
                    return "PODŚWIETLENIE PRZYCISKU";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "BUTTON LED";
            }
        }

        /// <summary>
        /// First of the four button LED options.
        /// </summary>
        public string AlwaysOnMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zawsze";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Always On";
            }
        }

        /// <summary>
        /// Second of the four button LED options.
        /// </summary>
        public string AlwaysOffMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Nigdy";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Always Off";
            }
        }

        /// <summary>
        /// Third of the four button LED options.
        /// </summary>
        public string WhenSaberOnMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Gdy Miecz Włączony";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "When Saber On";
            }
        }

        /// <summary>
        /// Fourth of the four button LED options.
        /// </summary>
        public string WhenSaberOffMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Gdy Miecz Wyłączony";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "When Saber Off";
            }
        }

        /// <summary>
        /// Heading that the press captions below complete in English, as in "TURN OFF ON" then
        /// "Single Press".
        /// </summary>
        public string TurnOffOnMessage
        {
            get 
            {   
                if (language == "pl")
                    return "WYŁĄCZ MIECZ PRZY WCIŚNIĘCIU";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "TURN OFF ON";
            }
        }

        /// <summary>
        /// First of the press captions.
        /// </summary>
        public string SinglePressMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Pojedynczym";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Single Press";
            }
        }

        /// <summary>
        /// Capitalised heading, explained by SpecialActionHelpMessage.
        /// </summary>
        public string SpecialActionMessage
        {
            get 
            {   
                if (language == "pl")
                    return "AKCJA SPECJALNA";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "SPECIAL ACTION";
            }
        }

        /// <summary>
        /// Help stating which special actions are available, depending on the press that turns the
        /// saber off.
        /// </summary>
        public string SpecialActionHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Wybierz, jaka akcja specjalna będzie wykonywana przy naciśnięciu przycisku. Dwie dostępne akcje to zwarcie oraz odbicie, a ich dostępność jest zależna od tego, w jaki sposób miecz jest wyłączany. Jeżeli wyłączanie jest ustawione na pojedyncze lub podwójne wciśnięcie, tylko akcja symulacji zwarcia jest dostępna, aktywowana długim wciśnięciem. W pozostałcyh przypadkach można wybrać zwarcie lub odbicie (nie można wybrać obu, wykluczają się nawzajem) oraz sposób ich aktywacji.";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Select which special action gets performed using the button. The two possible actions are tackle and deflect and their avaiilability depends on the way you chose your saber turns off. If it is set to short or double press, only tackle is available, activated by long press. When turning the saber off is set to long or very long press, both tackle and deflect are available (however you must choose which one to use, they are mutually exclusive)."; 
            }
        }

        /// <summary>
        /// Toggle variant of the single press caption.
        /// </summary>
        public string SinglePressToggleMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przełączane Pojedynczym";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Single Press Toggle";
            }
        }

        /// <summary>
        /// Toggle variant of the double press caption.
        /// </summary>
        public string DoublePressToggleMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przełączane Podwójnym";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Double Press Toggle";
            }
        }

        /// <summary>
        /// Press caption for a double press.
        /// </summary>
        public string DoublePressMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Podwójnym";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Double Press";
            }
        }

        /// <summary>
        /// Press caption for a long press.
        /// </summary>
        public string LongPressMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Długim";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Long Press";
            }
        }

        /// <summary>
        /// Press caption for a very long press.
        /// </summary>
        public string VeryLongPressMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Bardzo Długim";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Very Long Press";
            }
        }

        /// <summary>
        /// Caption for the overall volume.
        /// </summary>
        public string GeneralVolumeMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Głośność ogólna";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "General volume";
            }
        }

        /// <summary>
        /// Capitalised heading for the press timing captions that follow.
        /// </summary>
        public string ModifyPressTimingsMessage
        {
            get 
            {   
                if (language == "pl")
                    return "MODYFIKUJ RAMY CZASOWE";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "MODIFY PRESS TIMINGS";
            }
        }

        /// <summary>
        /// Timing caption; the time value is not part of the text.
        /// </summary>
        public string LongPressAfterMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Długie wciśnięcie po";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Long press after";
            }
        }

        /// <summary>
        /// Timing caption for the very long press.
        /// </summary>
        public string VeryLongPressAfterMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Bardzo długie wciśnięcie po";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Very long press after";
            }
        }

        /// <summary>
        /// Timing caption for the window in which a double press counts.
        /// </summary>
        public string DoublePressWithinMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Podwójne wciśnięcie w";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Double press within";
            }
        }

        /// <summary>
        /// Caption for the doubled accelerometer range option.
        /// </summary>
        public string EnableDoubleAccelerometerRangeMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Podwojony zakres";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Double range";
            }
        }

        /// <summary>
        /// Help giving the range change from +-8g to +-16g, which halves clash sensitivity, and
        /// noting that all presets share it.
        /// </summary>
        public string EnableDoubleAccelerometerRangeHelpMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Zwiększa czułość akcelerometru z +-8g do +-16g. Oznacza to, że czułość miecza jest dwukrotnie mniejsza. Polecane, jeśli miecz wykrywa uderzenie wtedy, gdy nie powinno go być - np. przy bardzo gwałtownym ruchu. Ta opcja jest współdzielona przez wszystkie presety";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Doubles the accelerometer range from +-8g to +-16g. This means that all clash sensitivities get twice as low. Recommended if you find that the flash on clash function activates itself too often during sudden moves. This option is shared between the presets";
            }
        }

        /// <summary>
        /// Caption for the preset assigned to a slot.
        /// </summary>
        public string AssignedPresetMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Przypisany preset";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Assigned preset";
            }
        }

        /// <summary>
        /// Caption for the source choice, answered by StaticSourceMessage or CustomSourceMessage.
        /// </summary>
        public string SourceMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Źródło";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Source";
            }
        }

        /// <summary>
        /// Named static, but it returns the colour texts, the same as ColourMessage.
        /// </summary>
        public string StaticSourceMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Kolor";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Colour";
            }
        }

        /// <summary>
        /// Multi-colour option of the source choice.
        /// </summary>
        public string CustomSourceMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Efekt wielokolorowy";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Multi-colour effect";
            }
        }

        /// <summary>
        /// Same English text as CrystalFlashBindMessage but a different Polish one.
        /// </summary>
        public string BindToBladeMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Taki jak ostrze";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Bind To Blade";
            }
        }

        /// <summary>
        /// Custom option, alongside BindToBladeMessage.
        /// </summary>
        public string CustomCrystalMessage
        {
            get 
            {   
                if (language == "pl")
                    return "Własny";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "Custom";
            }
        }

        /// <summary>
        /// Capitalised heading for the main colour.
        /// </summary>
        public string MainColourMessage
        {
            get 
            {   
                if (language == "pl")
                    return "KOLOR GŁÓWNY";
                else if (language == "de")
                    return "de";
                else if (language == "cz")
                    return "cz";
                else if (language == "fr")
                    return "fr";
                else
                    return "MAIN COLOUR";
            }
        }
        /// <summary>
        /// File layout, one value per line: language, ShowTooltips, ShowQuickPreset. The booleans
        /// are written with bool.ToString(), so they appear as "True" or "False". If the file is
        /// missing, it is first created from the current culture and the field defaults. It is then
        /// read back in the same way as an existing file.
        /// </summary>
        private void ReadSettingsFile()
        {
            // Returning here leaves the fields at their initial values: tooltips on, quick preset
            // off, and the static language as it was.
            if (settingsFilePath == null)
            {
                return;
            }

            // For a path ending in "Documents/DrateLix/appSettings.txt", this gives the folder
            // ending in "Documents/DrateLix". The forward slash from the combined literal is
            // accepted as a separator on Windows.
            string? directoryPath = System.IO.Path.GetDirectoryName(settingsFilePath);
            // Returning here skips the file entirely, just as the null-path case above does.
            if (directoryPath == null)
            {
                return;
            }
            // CreateDirectory also creates any missing parent folders. Without this step,
            // File.CreateText below would throw because the folder does not exist.
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }

            if (!System.IO.File.Exists(settingsFilePath))
            {
                // On first run only, a Polish UI culture selects Polish and every other culture
                // selects English. After that, the saved first line decides, whatever the culture.
                if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "pl")
                {
                    // A culture such as pl-PL gives "pl" and lands here. A culture such as de-DE
                    // gives "de", which goes to the else branch.
                    language = "pl";
                }
                else
                {
                    // Every other culture, including the invariant culture whose two-letter code
                    // is "iv", ends here.
                    language = "en";
                }

                // File.CreateText writes UTF-8 without a byte order mark. The reader below finds
                // no mark and falls back to UTF-8, so Polish letters survive the round trip.
                using (System.IO.StreamWriter sw = System.IO.File.CreateText(settingsFilePath))
                {
                    // On a Polish first run the three lines are "pl", "True", "False"; on any
                    // other first run they are "en", "True", "False".
                    sw.WriteLine(language);
                    sw.WriteLine(showTooltips.ToString());
                    sw.WriteLine(showQuickPreset.ToString());
                }
            }

            // The second argument makes the reader detect the encoding from a byte order mark when
            // one is present.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(settingsFilePath, true))
            {
                // Taken as is, without the "en"/"pl" check in SetLanguage. A value such as "de"
                // read from the file goes straight into the text properties.
                language = sr.ReadLine();
                // A missing line reads as "true". Boolean.Parse accepts "True"/"False" in any
                // letter case, ignores surrounding whitespace, and throws FormatException for
                // anything else, which would stop the constructor.
                showTooltips = Boolean.Parse(sr.ReadLine() ?? "true");
                // Lines after the third are never read, so extra content in the file has no
                // effect.
                showQuickPreset = Boolean.Parse(sr.ReadLine() ?? "true");
            }
        }

        /// <summary>
        /// Overwrites the whole file with the current three values on every call, so the line order
        /// must match ReadSettingsFile. Any change to one setting also rewrites the other two.
        /// </summary>
        private void UpdateSettingsFile()
        {
            // Truncates the existing file or creates a new one. If the DrateLix folder is removed
            // after startup, this throws DirectoryNotFoundException out of the setter or
            // SetLanguage.
            using (System.IO.StreamWriter sw = System.IO.File.CreateText(settingsFilePath))
            {
                // language is null if the file was empty at load. WriteLine(null) writes an empty
                // line, so the next load reads "" and shows English.
                sw.WriteLine(language);
                // bool.ToString gives "True" or "False", which Boolean.Parse in ReadSettingsFile
                // accepts.
                sw.WriteLine(showTooltips.ToString());
                // Kept last to match the third ReadLine in ReadSettingsFile.
                sw.WriteLine(showQuickPreset.ToString());
            }
        }

        /// <summary>
        /// Raised with a specific property name by the two flag setters and with an empty name by
        /// SetLanguage; nothing raises it for one text property alone.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Called only from inside the class; the name passed is not checked against the real
        /// properties.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // The handler list is copied to a local first, so a subscriber that detaches between
            // the null check and the call cannot cause a null reference.
            PropertyChangedEventHandler? handler = PropertyChanged;
            if (handler != null)
            {
                // The name is passed unchanged: "ShowTooltips" from that setter, and the empty
                // string from SetLanguage.
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                // Handlers run synchronously on the caller's thread, so in each setter the file is
                // written only after every handler has returned.
                handler.Invoke(this, e);
            }
        }

    }
}
