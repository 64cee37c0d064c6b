/*
 * Integer button-state codes; each nonzero value is a distinct bit, so states can combine.
 */
using System.Windows.Forms;

namespace GarveVik.Shared
{
    public enum ButtonState : int
    {
        BST_UNCHECKED = 0x0000,
        BST_CHECKED = 0x0001,
        BST_INDETERMINATE = 0x0002,
        BST_PUSHED = 0x0004,
        BST_FOCUS = 0x0008
    }
}
