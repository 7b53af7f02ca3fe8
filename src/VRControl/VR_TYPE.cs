/*
 * Recognition modes, numbered from zero in the order listed.
 */
using System.Windows.Forms;

namespace VelvoNix.VRControl
{
    public enum VR_TYPE
    {
        IncomingCommand = 0,
        PhoneBookTypeCommand,
        PhoneBook,
        ItemChoiceCommand,
        Idle
    }
}
