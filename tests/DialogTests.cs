/*
 * Drives the exercise confirmation dialog and the activation-rules form through their own controls
 * and checks what they write back into the order. Modal.Answer runs a callback on a window while
 * it is open, and Modal.Field reaches a control by its field name. Rules are added, edited and
 * deleted in a grid view, then turned into the order's activation condition string when OK is
 * clicked. A later test reopens the form from the same ticket to read the rules back and to check
 * that hide leaves the order's condition as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using OrderEntryControls;
using OrderEntryControls.ActivationRulesControl;
using Xunit;

namespace Tests
{
    /// <summary>The activation-rule and exercise dialogs.</summary>
    public class DialogTests
    {
        [Fact]
        public void ExerciseDialogSummarizesAndPlacesTheChosenContracts()
        {
            // The tag is not kept; the summary row below still expects DAY to read as Day.
            new DurationTag("DAY", "Day");
            // QuantityMultiplier 3 should give "Exercise 3", and the summary should carry the
            // order's type, duration and account as rows.
            var order = new OrderInfo { OrderType = "MKT", Duration = "DAY", Account = "U1", QuantityMultiplier = 3, AdvancedOptions = "EXO=1" };
            order.Legs.Add(Make.Option(150, 1));
            var dialog = new ExerciseConfirmDialog();
            dialog.InitForm(order);
            dialog.SetData();
            IOrderInfo placed = null;
            // The batch argument is ignored; only the order that is sent is kept.
            dialog.PlaceOrder += (s, o, batch) => placed = o;
            var tree = Modal.Field<TreeList>(dialog, "treeList1");
            // Reads column 0 of the top-level nodes only, which is where the summary rows are.
            Func<string[]> rows = () => tree.Nodes.Select(n => n.GetDisplayText(0)).ToArray();

            Modal.Answer<ExerciseConfirmDialog>(() => dialog.ShowDialog(), d =>
            {
                Assert.Equal(new[] { $"Exercise 3 {Make.Expiration.ToShortDateString()} 150 Long Call(s)", "Order Type : Exercise", "Duration : Day", "Account : U1" }, rows());
                // Spinning the contract count writes straight into the order and rebuilds the
                // first row, while the row count stays at 4.
                Modal.Field<SpinEdit>(d, "numberOfContracts").Value = 2;
                Assert.Equal(2, order.QuantityMultiplier);
                Assert.StartsWith("Exercise 2 ", rows()[0]);
                Assert.Equal(4, rows().Length);
                // OK should raise PlaceOrder with the same order object, and hide then closes the
                // dialog so ShowDialog can return.
                Modal.Field<SimpleButton>(d, "OKButton").PerformClick();
                Modal.Field<SimpleButton>(d, "hideButton").PerformClick();
            });
            Assert.Same(order, placed);
        }

        [Fact]
        public void AConditionSetAgainReplacesTheRules()
        {
            var instruments = new Host.InstrumentStore();
            instruments.Add("IBM", 155, 109, 0.01);
            var model = new ActivationRulesDataModel { InstrumentProvider = instruments, ActivationConditionSet = true };
            // The same condition is set twice; after OkClicked it must read once, not as two
            // copies joined by &.
            model.ActivationCondition = "IBM>=155(STT)";
            model.ActivationCondition = "IBM>=155(STT)";
            model.OkClicked();
            Assert.Equal("IBM>=155(STT)", model.ActivationCondition);
        }

        [Fact]
        public void ActivationRulesAreAddedEditedWrittenBackOnOkAndReadAgain()
        {
            using (var t = new Ticket())
            {
                // ES has a minimum move of 0.25, so one spin step on its price should give
                // 5000.25.
                t.Instruments.Add("ES", 5000, 109, 0.25);
                var start = new DateTime(2027, 1, 4, 9, 30, 0);
                var errors = new List<string>();
                // No activation rule is set before the form is opened.
                Assert.False(t.Get<CheckEdit>("_chkActivationRule").Checked);
                Modal.Answer<ActivationRulesForm>(() => t.Get<SimpleButton>("btnActivationRule").PerformClick(), form =>
                {
                    form.Model.OnError += (s, e) => errors.Add(e);
                    var view = Modal.Field<GridView>(form, "viewRules");
                    Assert.Equal(0, view.RowCount);
                    Modal.Field<CheckEdit>(form, "chkCondition").Checked = true;
                    var symbol = Modal.Field<TextEdit>(form, "txtSymbol");
                    var add = Modal.Field<SimpleButton>(form, "btnAdd");
                    Action<string> addRule = s => { symbol.MaskBox.Text = s; add.PerformClick(); };
                    // A refused symbol should open a second window with the form's title; the
                    // filter skips the form and the ticket so that this window is the one found
                    // and closed.
                    Action<string> refused = s => Modal.Answer<Form>(() => addRule(s), box => { Assert.Equal(form.Text, box.Text); box.Close(); }, f => f != form && f != t.Form);
                    refused("ZZZ");
                    // The second IBM is accepted, so duplicates are allowed; four rules reach the
                    // limit, which is why the MSFT after it is refused.
                    foreach (var s in new[] { "IBM", "MSFT", "ES", "IBM" }) addRule(s);
                    refused("MSFT");
                    // Both refusals are reported through OnError in order: first the unknown
                    // symbol, then the rule count.
                    Assert.Equal(new[] { "Can't find symbol:\"ZZZ\"", "Number of rules must be 4 or less" }, errors);
                    Assert.Equal(4, view.RowCount);

                    // Row 1 is MSFT: its operator and trigger change, and the expected string
                    // below shows MSFT<410(DTT).
                    Modal.Choose(view, 1, "RelOperator", "<");
                    Modal.Choose(view, 1, "Trigger", "DTT");
                    Modal.Click(view, 2, "Price");
                    ((NumericUpDown)view.ActiveEditor).UpButton();
                    // Row 3, the duplicate IBM, is deleted, which leaves three rules.
                    view.FocusedRowHandle = 3;
                    Modal.Field<SimpleButton>(form, "btnDelete").PerformClick();
                    Modal.Field<CheckEdit>(form, "chkStartTime").Checked = true;
                    Modal.Field<DateEdit>(form, "dateStartTime").DateTime = start;
                    Modal.Field<SimpleButton>(form, "OKButton").PerformClick();
                });
                // The remaining rules are joined by & in grid order, each written as symbol,
                // operator, price and the trigger in parentheses.
                Assert.Equal("IBM>=155(STT)&MSFT<410(DTT)&ES>=5000.25(STT)", t.Order.ActivationCondition);
                Assert.Equal(start, t.Order.ActivationTime);
                // The end time was never turned on, so only the start time is written back.
                Assert.Null(t.Order.ActivationEndTime);
                Assert.True(t.Get<CheckEdit>("_chkActivationRule").Checked);

                Modal.Answer<ActivationRulesForm>(() => t.Get<SimpleButton>("btnActivationRule").PerformClick(), form =>
                {
                    var view = Modal.Field<GridView>(form, "viewRules");
                    Assert.Equal(3, view.RowCount);
                    // Reopening reads the condition back into rows: the & becomes "and" on the
                    // first row, and the edited operator and trigger come back as set.
                    Assert.Equal("and", view.GetRowCellDisplayText(0, view.Columns["Conditional"]));
                    Assert.Equal("<", view.GetRowCellDisplayText(1, view.Columns["RelOperator"]));
                    Assert.Equal("DTT", view.GetRowCellDisplayText(1, view.Columns["Trigger"]));
                    Assert.Equal("ES", view.GetRowCellDisplayText(2, view.Columns["Symbol"]));
                    Assert.True(Modal.Field<CheckEdit>(form, "chkStartTime").Checked);
                    Assert.Equal(start, Modal.Field<DateEdit>(form, "dateStartTime").DateTime);
                    // A row is deleted and the form is closed with hide instead of OK.
                    Modal.Field<SimpleButton>(form, "btnDelete").PerformClick();
                    Modal.Field<SimpleButton>(form, "hideButton").PerformClick();
                });
                // Hide leaves the order's condition as OK wrote it before, so the delete above is
                // dropped.
                Assert.Equal("IBM>=155(STT)&MSFT<410(DTT)&ES>=5000.25(STT)", t.Order.ActivationCondition);
            }
        }
    }
}
