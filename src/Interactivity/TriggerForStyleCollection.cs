/*
 * Freezable collection of interactivity triggers whose CreateInstanceCore returns this type, so
 * clones keep it.
 */
using System.Windows;
using System.Windows.Interactivity;
using TriggerBase = System.Windows.Interactivity.TriggerBase;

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
