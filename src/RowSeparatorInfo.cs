/*
 * Pairs one separator height with the grid row handle it applies to.
 */
namespace OrderEntryControls
{
    public class RowSeparatorInfo
    {
        public RowSeparatorInfo(int height, int rowHandle)
        {
            Height = height;
            RowHandle = rowHandle;
        }

        public int Height { get; set; }
        public int RowHandle { get; set; }
    }
}
