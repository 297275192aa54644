/*
 * One row for ConfirmDialog.SetData; Bold becomes the node Tag and a null Child marks a leaf.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace OrderEntryControls {
    public class RowInformtion {
        public string Name { get; set; }
        public string Desc { get; set; }
        [DefaultValue(false)]
        public bool Bold { get; set; }
        public List<RowInformtion> Child { get; set; }
    }
}
