using System;
using UnityEngine;

/// <summary>
/// The Readme asset contains information about the project.
/// </summary>
public class Readme : ScriptableObject
{
    /// <summary>
    /// This is the readme's icon.
    /// </summary>
    public Texture2D icon;

    /// <summary>
    /// This is the readme's title.
    /// </summary>
    public string title;

    /// <summary>
    /// The Section provides a way for developers to structure their Readme.
    /// There are four values that are expected: heading, text and linkText, url.
    /// </summary>
    [Serializable]
    public class Section
    {
        /// <summary>
        /// This can either be side or main heading text.
        /// </summary>
        public string heading;

        /// <summary>
        /// The main paragraph text.
        /// </summary>
        public string text;

        /// <summary>
        /// The optional link text.
        /// </summary>
        public string linkText;

        /// <summary>
        /// This is the URL to follow when the linkText text is clicked within the Editor.
        /// </summary>
        public string url;
    }

    /// <summary>
    /// This is a collection of sections.  Complex readmes will have many sections.
    /// </summary>
    public Section[] sections;

    /// <summary>
    /// Set by editor code after the readme's layout has been applied once, so it is not applied
    /// again.
    /// </summary>
    public bool loadedLayout;
}
