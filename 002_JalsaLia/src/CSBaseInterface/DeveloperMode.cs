using System;

namespace CSBaseInterface
{
    /// <summary>
    /// Maintenance and developer mode. Developer mode can only be switched on once it is unlocked;
    /// maintenance mode can be toggled at any time.
    /// </summary>
    public class DeveloperMode
    {
        public static DeveloperMode Instance { get; } = new DeveloperMode();

        public event EventHandler MaintenanceModeActiveChanged;
        public event EventHandler DeveloperModeActiveChanged;

        public bool IsDeveloperModeUnlocked { get; set; }
        public bool IsDeveloperModeActive { get; private set; }
        public bool IsMaintenanceModeActive { get; private set; }

        public void ToggleMaintenanceModeActive()
        {
            IsMaintenanceModeActive = !IsMaintenanceModeActive;
            MaintenanceModeActiveChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ToggleDeveloperModeActive()
        {
            if (!IsDeveloperModeUnlocked && !IsDeveloperModeActive) return;
            IsDeveloperModeActive = !IsDeveloperModeActive;
            DeveloperModeActiveChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
