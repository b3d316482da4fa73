/*
 * Freezable collection of interactivity triggers whose CreateInstanceCore returns this type, so
 * clones keep it.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace WirelessAccessPoint.Interactivity
{
    public class TriggerForStyleCollection : FreezableCollection<TriggerBase>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TriggerForStyleCollection();
        }
    }
}
