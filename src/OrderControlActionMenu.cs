/*
 * Builds a popup menu of three order actions, all of which report clicks to one handler supplied
 * by the caller. Captions come from the description attributes on OrderControlAction, read through
 * Enums.GetDescription. Each item's Tag holds its action value, which is what tells the items
 * apart inside the shared handler.
 */
using AnalyzerInterface;
using DevExpress.Utils.Menu;
using System;
using System.Windows.Forms;

namespace OrderEntryControls
{
    internal class OrderControlActionMenuHandler
    {
        public OrderControlActionMenuHandler()
        {
        }
    }

    public class OrderControlActionMenu : DXPopupMenu
    {
        private EventHandler _handler;

        public OrderControlActionMenu(EventHandler handler)
        {
            _handler = handler;
        }

        public void CreateItems()
        {
            // Clearing first means repeated calls rebuild the list rather than duplicating items.
            Items.Clear();

            Items.Add(new DXMenuItem(
              Enums.GetDescription(OrderControlActionMenu.OrderControlAction
                .CreateOppositeOrder),
                _handler)
            {
                Tag = OrderControlActionMenu.OrderControlAction.CreateOppositeOrder,
                Enabled = true,
                BeginGroup = false
            });

            // BeginGroup puts a separator above this item, setting the two analysis actions apart
            // from the create action.
            Items.Add(new DXMenuItem(
              Enums.GetDescription(OrderControlActionMenu.OrderControlAction
                .AnalyzeTrade),
                _handler)
            {
                Tag = OrderControlActionMenu.OrderControlAction.AnalyzeTrade,
                Enabled = true,
                BeginGroup = true
            });

            Items.Add(new DXMenuItem(
              Enums.GetDescription(OrderControlActionMenu
                .OrderControlAction.AnalyzeOppositeTrade),
                _handler)
            {
                Tag = OrderControlActionMenu
                  .OrderControlAction.AnalyzeOppositeTrade,
                Enabled = true,
                BeginGroup = false
            });
        }

        /// <summary>
        /// Each value's CustomDescriptionAttribute text becomes its menu caption. Menu order is set
        /// by CreateItems, not by this enum.
        /// </summary>
        public enum OrderControlAction
        {
          [CustomDescriptionAttribute("Create Opposite Order")]
          CreateOppositeOrder,
          [CustomDescriptionAttribute("Analyze Trade")]
          AnalyzeTrade,
          [CustomDescriptionAttribute("Analyze Opposite Trade")]
          AnalyzeOppositeTrade
        }
    }
}
