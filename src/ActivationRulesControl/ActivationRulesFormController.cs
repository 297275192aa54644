/*
 * Declares an internal class with no members, so it holds no state or behavior.
 */
using AnalyzerInterface;
using MarketDataEngine;
using System.Windows.Forms;

namespace OrderEntryControls.ActivationRulesControl
{
    class ActivationRulesFormController
    {
    }
}
