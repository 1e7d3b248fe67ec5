/*
 * Release stages in rising order; update checks compare stages by this order.
 */
namespace Dranefen.Update
{
    public enum ReleaseStage
    {
        Beta,
        ReleaseCandidate,
        Final
    }
}
