/*
 * Declares a public delegate whose handlers receive the sender and a new double value.
 */
using System.Windows.Forms;
using AnalyzerInterface;

namespace OrderEntryControls
{
    public delegate void OnSpreadControlPrice(object sender, double newVal);
}
