using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Xunit;

namespace Tests
{
    public class TicketTests
    {
        [Fact]
        public void Debug()
        {
            using (var t = new Ticket())
            {
                var bid = t.Get<SimpleButton>("_askCtl");
                var ot = t.Get<LookUpEdit>("_orderTypesCtl");
                var rt = t.Get<LookUpEdit>("_routesCtl");
                System.Console.WriteLine($"ask text [{bid.Text}] ordertype [{ot.Text}] ev [{ot.EditValue}] items {ot.Items.Count} route [{rt.Text}] ev [{rt.EditValue}] items {rt.Items.Count} status [{t.Generated.Status}] allow {t.Generated.AllowTrade} order {t.Order.Ask} {t.Order.Mid} {t.Order.LimitPrice}");
            }
        }
    }
}
