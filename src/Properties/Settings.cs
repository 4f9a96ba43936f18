using System;
using System.ComponentModel;
using System.Configuration;

namespace ColorVeil.Properties
{
    internal sealed partial class Settings
    {
        // The veil's data bindings follow these two settings. Each change is raised as the
        // property's own Changed event too, the one notice that every Windows Forms binding
        // (Mono's as well) listens to.
        public event EventHandler VeilColorChanged;
        public event EventHandler VeilOpacityChanged;

        public override void Save()
        {
            // Mono's settings provider writes a setting that still holds its default as an empty
            // value, which reads back wrong at the next start (an empty veil colour). Setting each
            // value once has every one written out as it is.
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            if (e.PropertyName == nameof(VeilColor))
            {
                VeilColorChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (e.PropertyName == nameof(VeilOpacity))
            {
                VeilOpacityChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
