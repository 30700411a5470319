/*
 * Static helpers that read, write and delete named registry entries under a subkey, plus pairs of
 * entries that hold a Point. The LocalMachine and CurrentUser variants only pick the root hive and
 * forward to the RegistryKey overloads. Those open the subkey, do one operation and dispose it
 * before returning. The string-path overloads forward instead to the static
 * Microsoft.Win32.Registry methods, which take a full hive-prefixed path.
 */
#region

using System;
using System.Windows;
using Microsoft.Win32;

#endregion

namespace Selnevel.QuickMenu.Utility
{
    public static class Registry
    {
        public static object GetLocalMachineValue(string keyName, string entryName, object defaultValue = null)
        {
            return GetValue(Microsoft.Win32.Registry.LocalMachine, keyName, entryName, defaultValue);
        }

        public static object GetCurrentUserValue(string keyName, string entryName, object defaultValue = null)
        {
            return GetValue(Microsoft.Win32.Registry.CurrentUser, keyName, entryName, defaultValue);
        }

        public static object GetValue(RegistryKey key, string keyName, string entryName, object defaultValue = null)
        {
            // The value starts as the default, so a missing subkey also returns it. OpenSubKey
            // opens read-only and yields null when the path does not exist.
            var value = defaultValue;
            using (var subKey = key.OpenSubKey(keyName))
            {
                if (subKey != null) value = subKey.GetValue(entryName, defaultValue);
            }
            return value;
        }

        public static object GetValue(string keyName, string entryName, object defaultValue = null)
        {
            // The library returns null when the key is missing and defaultValue when only the
            // entry is missing.
            return Microsoft.Win32.Registry.GetValue(keyName, entryName, defaultValue);
        }

        public static void SetLocalMachineValue(string keyName, string entryName, object value)
        {
            SetValue(Microsoft.Win32.Registry.LocalMachine, keyName, entryName, value);
        }

        public static void SetCurrentUserValue(string keyName, string entryName, object value)
        {
            SetValue(Microsoft.Win32.Registry.CurrentUser, keyName, entryName, value);
        }

        public static void SetValue(RegistryKey key, string keyName, string entryName, object value)
        {
            // CreateSubKey opens the key writable and creates any missing part of the path first.
            using (var subKey = key.CreateSubKey(keyName))
            {
                var valueKind = RegistryValueKind.Unknown;
                // A null value is stored as an empty string entry rather than removing the entry.
                if (value == null) value = string.Empty;

                // The kind is chosen by exact runtime type: string gives String, long gives QWord,
                // and any other type becomes DWord. For example, int 42 is written as DWord 42.
                if (value.GetType() == typeof (string))
                    valueKind = RegistryValueKind.String;
                else if (value.GetType() == typeof (long))
                    valueKind = RegistryValueKind.QWord;
                else
                    valueKind = RegistryValueKind.DWord;

                subKey.SetValue(entryName, value, valueKind);
            }
        }

        public static void SetValue(string keyName, string entryName, object value)
        {
            var valueKind = RegistryValueKind.Unknown;
            if (value == null) value = string.Empty;

            if (value.GetType() == typeof (string))
                valueKind = RegistryValueKind.String;
            else if (value.GetType() == typeof (long))
                valueKind = RegistryValueKind.QWord;
            else
                valueKind = RegistryValueKind.DWord;
            // The same type-to-kind rule applies here, but the target is a full path whose first
            // segment names the hive.
            Microsoft.Win32.Registry.SetValue(keyName, entryName, value, valueKind);
        }

        public static Point? GetLocalMachinePoint(string keyName, string entryNameX, string entryNameY)
        {
            return GetPoint(Microsoft.Win32.Registry.LocalMachine, keyName, entryNameX, entryNameY);
        }

        public static Point? GetCurrentUserPoint(string keyName, string entryNameX, string entryNameY)
        {
            return GetPoint(Microsoft.Win32.Registry.CurrentUser, keyName, entryNameX, entryNameY);
        }

        public static Point? GetPoint(RegistryKey key, string keyName, string entryNameX, string entryNameY)
        {
            int? x = null;
            int? y = null;
            using (var subKey = key.OpenSubKey(keyName))
            {
                if (subKey != null)
                {
                    // Unboxing to int? yields null for a missing entry but throws
                    // InvalidCastException if the entry holds anything other than an int, such as
                    // a string or a long.
                    x = (int?) subKey.GetValue(entryNameX);
                    y = (int?) subKey.GetValue(entryNameY);
                }
            }
            // Both coordinates must be present, so a point with only X stored reads back as null.
            if (x == null || y == null) return null;
            return new Point(x.Value, y.Value);
        }

        public static void SetLocalMachinePoint(string keyName, string entryNameX, string entryNameY, Point value)
        {
            SetPoint(Microsoft.Win32.Registry.LocalMachine, keyName, entryNameX, entryNameY, value);
        }

        public static void SetCurrentUserPoint(string keyName, string entryNameX, string entryNameY, Point value)
        {
            SetPoint(Microsoft.Win32.Registry.CurrentUser, keyName, entryNameX, entryNameY, value);
        }

        public static void SetPoint(RegistryKey key, string keyName, string entryNameX, string entryNameY, Point value)
        {
            using (var subKey = key.CreateSubKey(keyName))
            {
                // Coordinates are truncated toward zero, so X 12.7 is stored as 12. The int
                // argument makes the library store a DWord, which is what GetPoint unboxes.
                subKey.SetValue(entryNameX, (int) value.X);
                subKey.SetValue(entryNameY, (int) value.Y);
            }
        }

        public static void DeleteLocalMachineValue(string keyName, string entryName)
        {
            DeleteValue(Microsoft.Win32.Registry.LocalMachine, keyName, entryName);
        }

        public static void DeleteCurrentUserValue(string keyName, string entryName)
        {
            DeleteValue(Microsoft.Win32.Registry.CurrentUser, keyName, entryName);
        }

        public static void DeleteValue(RegistryKey key, string keyName, string entryName)
        {
            using (var subKey = key.OpenSubKey(keyName, true))
            {
                // Passing false suppresses the exception for an absent entry, so deleting an entry
                // that is already gone does nothing.
                if (subKey != null) subKey.DeleteValue(entryName, false);
            }
        }

        public static bool IsLocalMachineKeyExists(string keyName)
        {
            return IsKeyExists(Microsoft.Win32.Registry.LocalMachine, keyName);
        }

        public static bool IsCurrentUserKeyExists(string keyName)
        {
            return IsKeyExists(Microsoft.Win32.Registry.CurrentUser, keyName);
        }

        public static bool IsKeyExists(RegistryKey key, string keyName)
        {
            // Any exception while opening is swallowed, so false means the key is either missing
            // or could not be opened.
            try
            {
                using (var subKey = key.OpenSubKey(keyName))
                {
                    if (subKey != null) return true;
                }
            }
            catch
            {
            }
            return false;
        }
    }
}
