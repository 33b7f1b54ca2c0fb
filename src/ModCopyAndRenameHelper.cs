/*
 * Helper types for the application. A list item carries file size, duration and creation time, and
 * a sorter orders such items by creation time. Event arguments carry progress and message data. A
 * reader pulls a timestamp and a length from a companion MOI file. User settings are kept in the
 * registry. MOI_File takes a file name, reads the file with the same name and the MOI extension,
 * and uses MinValue to mean nothing was read. Settings keeps its values in public fields;
 * LoadSettings overwrites them from the current user's registry key, and SaveSettings writes them
 * back under the same value names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ModCopyAndRename
{
    #region ListViewItemInformationKlasse
    /// <summary>
    /// A list view row that carries extra per-file data in public fields. CreationTime is the only
    /// one ListViewColumnSorter looks at.
    /// </summary>
    public class ListViewItemInformation : ListViewItem
    {
        public long FileSize;
        public TimeSpan Duration;
        public DateTime CreationTime;
    }
    #endregion
    #region ListViewColumnSorterKlasse
    /// <summary>
    /// Orders ListViewItemInformation rows by CreationTime alone, whichever column is shown, and
    /// inverts the result for Descending.
    /// </summary>
    public class ListViewColumnSorter : System.Collections.IComparer
    {
        /// <summary>
        /// Constructor to set initial for the column sorter
        /// </summary>
        public ListViewColumnSorter()
        {
            // set initial order
            OrderOfSort = SortOrder.Ascending;
        }
        // Specifies the possible sort types
        private SortOrder OrderOfSort;
        /// <summary>
        /// This method will perform the comparison of both parameters.
        /// </summary>
        /// <param name="x">The first object to compare</param>
        /// <param name="y">The second object to compare</param>
        /// <returns>Less than zero if x is less than y, zero if x
        /// equals y, or greater than zero if x is greater than y.</returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            // Both casts throw InvalidCastException if the list holds any item that is not a
            // ListViewItemInformation.
            ListViewItemInformation item1 = (ListViewItemInformation)x;
            ListViewItemInformation item2 = (ListViewItemInformation)y;

            compareResult = System.DateTime.Compare(item1.CreationTime, item2.CreationTime);
            if (OrderOfSort  == SortOrder.Ascending)
            {
                // Return Ergebniss.
                return (compareResult);
            }
            // SortOrder.None falls through to the return of 0 below, so every pair compares as
            // equal.
            if (OrderOfSort  == SortOrder.Descending)
            {
                // Invert result
                return (-compareResult);
            }
            // We should never get here.
            return(0);  
        }
        /// <summary>
        /// Sets the order to sort the ListView
        /// </summary>
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
    #endregion
    #region ProtokollEventArgsKlasse
    public class ProtokollEventArgs : EventArgs
    {
        #region Felder
        public string Text1;
        public string Text2;
        public int Percent;
        public ProtokollType Type;
        public int Value;
        public bool Cancel;
        #endregion
    }
    #endregion
    #region MOIFile Klasse
    /// <summary>
    /// Reads metadata from the MOI file beside a given file. Both fields stay at their MinValue
    /// defaults if that file is missing, shorter than 18 bytes, or doesn't start with the two bytes
    /// checked. The Display properties turn those defaults into an empty string.
    /// </summary>
    class MOI_File
    {
        #region Felder
        private DateTime creationTime = DateTime.MinValue;
        private TimeSpan duration = TimeSpan.MinValue;
        #endregion
        #region Konstruktoren
        public MOI_File(String fileName)
        {
            // ändern der Dateiendung
            String moiFileName = Path.ChangeExtension(fileName, "MOI");
            // Only the extension is replaced, so clip.MOD is looked up as clip.MOI in the same
            // folder.
            if (!File.Exists(moiFileName)) return;
            // einlesen der MOI-Datei
            Byte[] daten = File.ReadAllBytes(moiFileName);
            // Daten plausibel?
            if (daten.Length < 18) return;
            // MOI-Datei?
            if (!(daten[0] == 'V' && daten[1] == '6')) return;
            // Zeitstempel verarbeiten
            Int32 jahr = daten[6] * 256 + daten[7];
            Int32 monat = daten[8];
            Int32 tag = daten[9];
            Int32 stunde = daten[10];
            Int32 minute = daten[11];
            // The year is bytes 6 and 7 read big-endian; for example, 1 and 2 give 1*256+2 = 258.
            // Month, day, hour and minute are one byte each, and seconds are always 0.
            // Out-of-range values make the DateTime constructor throw ArgumentOutOfRangeException,
            // which propagates out of this constructor.
            this.creationTime = new DateTime(jahr, monat, tag, stunde, minute, 0);
            // Dauer
            Int32 zeit = daten[14];
            // Bytes 14 to 17 form one big-endian count of milliseconds. Each step shifts the total
            // left by a byte and adds the next one, so 0,1,0,0 gives 65536.
            zeit = zeit * 256 + daten[15];
            zeit = zeit * 256 + daten[16];
            zeit = zeit * 256 + daten[17];
            // Dauer in Sekunden umrechnen
            this.duration = new TimeSpan(0, 0, 0, 0, zeit); // TimeSpan in Millisekunden
            // Rebuilding from days, hours, minutes and seconds with 0 milliseconds drops the
            // fraction, so 65536 ms (00:01:05.536) becomes 00:01:05.
            this.duration = new TimeSpan(this.duration.Days, this.duration.Hours, this.duration.Minutes, this.duration.Seconds, 0);

        }
        #endregion
        #region Eigenschaften
        public DateTime CreationTime
        {
            get { return this.creationTime; }
        }
        public String CreationTimeDisplay
        {
            get
            {
                // DateTime.MinValue marks that no timestamp was read, so the display is empty
                // instead of showing the minimum date.
                return this.creationTime == DateTime.MinValue
                        ? String.Empty
                        : this.creationTime.ToString();
            }
        }
        public TimeSpan Duration
        {
            get { return this.duration; }
        }
        public String DurationDisplay
        {
            get
            {
                return this.duration == TimeSpan.MinValue
                        ? String.Empty
                        : this.duration.ToString();
            }
        }
        #endregion
    }
    #endregion
    #region Einstellungen Klasse
    /// <summary>
    /// Values live in public fields with defaults, and callers read and change them directly. They
    /// reach the registry only when LoadSettings or SaveSettings is called, and neither method
    /// reads or writes FileList.
    /// </summary>
    public class Settings
    {
        #region const
        private const String defaultPattern = "{n} - {c}.mpeg";
        private const String defaultName = "Video";
        public const String RegistryPath = @"Software\Lannonor\ModCopyAndRename";
        #endregion
        #region Member

        public String SourcePath = String.Empty;
        public String BaseDestinationPath = String.Empty;
        public String DestinationPath = String.Empty;
        public String Name = Settings.defaultName;
        public String Pattern = Settings.defaultPattern;
        /// <summary>
        /// Stored in the registry under the value name NummerCount.
        /// </summary>
        public Int32 NummerLength = 4;
        public IDictionary<String,String> FileList = new Dictionary<String, String>();
        #endregion
        #region öffentliche Methoden
        /// <summary>
        /// Einstellungen aus der Registry laden
        /// </summary>
        public Boolean LoadSettings()
        {
            // Lesen
            Microsoft.Win32.RegistryKey regKey;
            try
            {
                // CreateSubKey opens the key and creates it if it doesn't exist yet. On a first
                // run the key is empty, so every read below falls back to its default.
                regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryPath);
            }
            catch (Exception excp)
            {
                // The error is shown to the user and reported to the caller only as false. No
                // field has been changed at this point.
                String txt = String.Format(Properties.Resources.msgErrorMessageWithErrorText, Properties.Resources.msgErrorLoadSettings, excp.Message);
                MessageBox.Show(txt, Application.CompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }
            if (regKey == null)
            {
                MessageBox.Show(Properties.Resources.msgErrorLoadSettings, Application.CompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }
            this.SourcePath = this.ReadStringSetting(regKey, "SourcePath", String.Empty);
            this.BaseDestinationPath = this.ReadStringSetting(regKey, "BaseDestinationPath", String.Empty);
            this.DestinationPath = this.ReadStringSetting(regKey, "DestinationPath", String.Empty);
            this.Name = this.ReadStringSetting(regKey, "Name", Settings.defaultName);
            this.Pattern = this.ReadStringSetting(regKey, "Pattern", Settings.defaultPattern);
            this.NummerLength = this.ReadIntSetting(regKey, "NummerCount", 4);
            // The key is closed only on this path; on the early returns above no key was opened.
            regKey.Close();
            return (true);
        }
        private Int32 ReadIntSetting(Microsoft.Win32.RegistryKey regKey, String name, Int32 defaultValue)
        {
            Object regValue = regKey.GetValue(name);
            if (regValue == null) return (defaultValue);
            return (Convert.ToInt32(regValue));
        }
        /// <summary>
        /// Einstellungen in der Registry speichern.
        /// </summary>
        public Boolean SaveSettings()
        {
            Microsoft.Win32.RegistryKey regKey;
            try
            {
                regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryPath);
            }
            catch (Exception excp)
            {
                String txt = String.Format(Properties.Resources.msgErrorMessageWithErrorText, Properties.Resources.msgErrorSaveSettings, excp.Message);
                MessageBox.Show(txt, Application.CompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }
            if (regKey == null)
            {
                MessageBox.Show(Properties.Resources.msgErrorSaveSettings, Application.CompanyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }
            // Each field is written under the same value name LoadSettings reads, so saving and
            // then loading gives back the same values.
            WriteStringSetting(regKey, "SourcePath", this.SourcePath);
            WriteStringSetting(regKey, "BaseDestinationPath", this.BaseDestinationPath);
            WriteStringSetting(regKey, "DestinationPath", this.DestinationPath);
            WriteStringSetting(regKey, "Name", this.Name);
            WriteStringSetting(regKey, "Pattern", this.Pattern);
            this.WriteIntSetting(regKey, "NummerCount", this.NummerLength);
            regKey.Close();
            return (true);
        }
        #endregion
        #region private Methoden
        /// <summary>
        /// Reads a value stored by WriteBoolSetting. RegistryKey.SetValue stores a bool as its
        /// string form, which Convert.ToBoolean parses back.
        /// </summary>
        private Boolean ReadBoolSetting(Microsoft.Win32.RegistryKey regKey, String name, Boolean defaultValue)
        {
            Object regValue = regKey.GetValue(name);
            if (regValue == null) return (defaultValue);
            return (Convert.ToBoolean(regValue));
        }
        /// <summary>
        /// Any stored kind is turned into text with ToString. Only a missing value yields the
        /// default, so a stored empty string stays empty.
        /// </summary>
        private String ReadStringSetting(Microsoft.Win32.RegistryKey regKey, String name, String defaultValue)
        {
            Object regValue = regKey.GetValue(name);
            if (regValue == null) return (defaultValue);
            return (regValue.ToString());
        }
        private void WriteBoolSetting(Microsoft.Win32.RegistryKey regKey, String name, Boolean value)
        {
            regKey.SetValue(name, value);
        }
        /// <summary>
        /// An Int32 is stored as a registry DWORD, which GetValue returns as an int for
        /// ReadIntSetting.
        /// </summary>
        private void WriteIntSetting(Microsoft.Win32.RegistryKey regKey, String name, Int32 value)
        {
            regKey.SetValue(name, value);
        }
        private void WriteStringSetting(Microsoft.Win32.RegistryKey regKey, String name, String value)
        {
            regKey.SetValue(name, value);
        }
        #endregion
    }
    #endregion
}
