/*
 * Sealed serializable class that declares no members of its own.
 */
namespace Dranefen.Update
{
    using System;

    [Serializable]
    public sealed class VersionMeta
    {
    }
}
