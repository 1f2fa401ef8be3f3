/*
 * Declares a callback type that takes a sender and an integer position.
 */
namespace Logistik.Adapters
{
    public delegate void EndEditMode(object sender, int pos);
}
