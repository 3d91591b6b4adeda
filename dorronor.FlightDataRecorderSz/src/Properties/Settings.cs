using System.Configuration;

namespace dorronor.FlightDataRecorderSz.Properties {
    internal sealed partial class Settings {
        public Settings() {
            SettingsSaving += Settings_SettingsSaving;
        }

        /// <summary>
        /// Mono saves a user setting that was only read, never set, as an empty value, which reads
        /// back as an empty colour or font; setting each one to its value makes it saved as it is.
        /// </summary>
        private void Settings_SettingsSaving(object sender, System.ComponentModel.CancelEventArgs e) {
            foreach (SettingsProperty p in Properties) {
                if (p.Attributes[typeof(UserScopedSettingAttribute)] != null) {
                    this[p.Name] = this[p.Name];
                }
            }
        }
    }
}
