using System;

/// <summary>
/// How the objects to find are listed: by name or as black silhouettes.
/// </summary>
[Serializable]
public enum DisplayTypess
{
    regular,
    silhouette
}
