/*
 * Delegate type for a handler that receives the clicked item's int index.
 */
namespace TordeFen
{
    public delegate void OnItemClick(int index);
}
