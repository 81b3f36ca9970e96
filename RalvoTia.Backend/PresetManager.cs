/*
 * Keeps an in-memory list of the preset files in one folder in step with the disk. Initialise
 * stores the folder and, when active, loads every .ssprst file as a ManagerPreset. Adding writes
 * the file and then replaces the list entry; removing deletes the file and then the entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace RalvoTia.Backend
{
	public static class PresetManager
	{
        private static bool IsMobile = false;

        public static bool IsActive { get; set; } = false;

        public static List<ManagerPreset> AvailablePresets { get; }

        public static Action OnOpenFolderPressed;

        public static string PresetFolderPath;

        static PresetManager()
        {
            IsMobile = false;
            AvailablePresets = new List<ManagerPreset>();
        }
        public static void Initialise(string path, bool isMobile = false, bool isActive = true)
        {
            PresetFolderPath = path;
            IsMobile = isMobile;
            IsActive = isActive;
            if (IsActive)
            {
                LoadPresets();
            }
        }

        public static void LoadPresets()
        {
            // An empty path returns before the list is cleared, so entries loaded earlier stay.
            if (PresetFolderPath == "")
            {
                return;
            }
            AvailablePresets.Clear();
            if (!Directory.Exists(PresetFolderPath))
            {
                Directory.CreateDirectory(PresetFolderPath);
            }
            foreach (string path in Directory.GetFiles(PresetFolderPath, "*.ssprst"))
            {
                // The preset's name is the file name without its extension, and its path is the
                // full file path.
                AvailablePresets.Add(new ManagerPreset(File.ReadAllBytes(path), Path.GetFileNameWithoutExtension(path), path));
            }
            Trace.WriteLine("Loaded presets");
        }

        public static string MakePath(ManagerPreset preset)
        {
            // Plain concatenation, so PresetFolderPath has to end with a separator. Characters a
            // file name cannot hold, "/" among them, become "_", so the file stays in the folder.
            return PresetFolderPath + string.Join("_", preset.Name.Split(Path.GetInvalidFileNameChars())) + ".ssprst";
        }

        public static void RemovePreset(ManagerPreset preset)
        {
            File.Delete(preset.Path);
            AvailablePresets.Remove(preset);
        }

        public static void AddPreset(ManagerPreset preset)
        {
            File.WriteAllBytes(preset.Path, preset.Contents);
            // Entries are keyed by Path. Saving under an existing name overwrites the file and
            // drops the old entry before the new one is added.
            AvailablePresets.RemoveAll(p => p.Path == preset.Path);
            AvailablePresets.Add(preset);
        }

        public static void OpenPresetFolder()
        {
            // Only raises the callback; opening the folder is left to whatever set
            // OnOpenFolderPressed.
            OnOpenFolderPressed?.Invoke();
        }
    }
}
