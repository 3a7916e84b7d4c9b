using System.ComponentModel;

namespace MediaDB.Properties {
    internal sealed partial class Settings {
        /// <summary>
        /// Mono writes a setting that still holds its default as an empty value, which the next
        /// start then reads as "" (AmazonSite) or can't read at all (StableSort). Each value is
        /// set again before the save, so that all are written as they are.
        /// </summary>
        protected override void OnSettingsSaving(object sender, CancelEventArgs e) {
            foreach (System.Configuration.SettingsProperty property in Properties) {
                if (this[property.Name] != null)
                    this[property.Name] = this[property.Name];
            }
            base.OnSettingsSaving(sender, e);
        }
    }
}
