/*
 * Interface declaring no members; ItemUpdateEventArgs takes an instance of it.
 */
namespace Dranefen.Update
{
    public interface IVersionComparable
    {
    }
}
