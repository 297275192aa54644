/*
 * Declares a public contract that exposes a read-only data model for an order control.
 */
using System.Windows.Forms;
using AnalyzerInterface;

namespace OrderEntryControls
{
    public interface IOrderControlViewModel
    {
        IOrderControlDataModel DataModel { get; }
    }
}
