// Stand-in for NGUI's UILabel (the NGUI plug-in is not on this machine): a text widget that keeps its text,
// font, size and spacing, resizes itself to its text as its overflow method asks, and finds [url=...] links
// under a point. Glyphs are not drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public enum Crispness
    {
        Never,
        OnDesktop,
        Always,
    }

    public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;

    [SerializeField] UIFont mFont;
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] bool mEncoding = true;
    [SerializeField] int mMaxLineCount = 0;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
    [SerializeField] int mSpacingX = 0;
    [SerializeField] int mSpacingY = 0;
    [SerializeField] bool mUseFloatSpacing = false;
    [SerializeField] float mFloatSpacingX = 0;
    [SerializeField] float mFloatSpacingY = 0;

    public string text
    {
        get { return mText; }
        set
        {
            if (mText == value) return;
            mText = value ?? "";
            ProcessText();
        }
    }

    public UIFont bitmapFont
    {
        get { return mFont; }
        set { mFont = value; ProcessText(); }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set { mFontSize = Mathf.Clamp(value, 0, 256); ProcessText(); }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set { mOverflow = value; ProcessText(); }
    }

    public NGUIText.Alignment alignment
    {
        get { return mAlignment; }
        set { mAlignment = value; }
    }

    public int spacingX
    {
        get { return mSpacingX; }
        set { mSpacingX = value; ProcessText(); }
    }

    public int spacingY
    {
        get { return mSpacingY; }
        set { mSpacingY = value; ProcessText(); }
    }

    public bool useFloatSpacing
    {
        get { return mUseFloatSpacing; }
        set { mUseFloatSpacing = value; ProcessText(); }
    }

    public float floatSpacingX
    {
        get { return mFloatSpacingX; }
        set { mFloatSpacingX = value; ProcessText(); }
    }

    public float floatSpacingY
    {
        get { return mFloatSpacingY; }
        set { mFloatSpacingY = value; ProcessText(); }
    }

    public int maxLineCount
    {
        get { return mMaxLineCount; }
        set { mMaxLineCount = Mathf.Max(value, 0); ProcessText(); }
    }

    float effectiveSpacingX { get { return mUseFloatSpacing ? mFloatSpacingX : mSpacingX; } }
    float effectiveSpacingY { get { return mUseFloatSpacing ? mFloatSpacingY : mSpacingY; } }

    /// <summary>The text as shown: wrapped to the label's width unless the label grows freely.</summary>
    string processedText
    {
        get
        {
            UpdateNGUIText();
            if (mOverflow == Overflow.ResizeFreely) NGUIText.rectWidth = 1000000;
            return NGUIText.WrapText(mText);
        }
    }

    /// <summary>The size the text takes when shown.</summary>
    Vector2 printedSize
    {
        get
        {
            string shown = processedText;
            return NGUIText.CalculatePrintedSize(shown);
        }
    }

    /// <summary>Copies the label's settings into NGUIText so that it measures as this label.</summary>
    public void UpdateNGUIText()
    {
        NGUIText.bitmapFont = mFont;
        NGUIText.fontSize = mFontSize;
        // fontScale is fixed at 1 here. NGUI's label sets it from the font size against a bitmap
        // font's own size and its shrink scale, so measured sizes can differ from NGUI's.
        NGUIText.fontScale = 1f;
        NGUIText.rectWidth = mWidth;
        NGUIText.rectHeight = mHeight;
        NGUIText.maxLines = mMaxLineCount;
        NGUIText.encoding = mEncoding;
        NGUIText.spacingX = effectiveSpacingX;
        NGUIText.spacingY = effectiveSpacingY;
        // Automatic always means left here. NGUI's label picks left, centre or right from the
        // label's pivot.
        NGUIText.alignment = mAlignment == NGUIText.Alignment.Automatic ? NGUIText.Alignment.Left : mAlignment;
        NGUIText.Update();
    }

    /// <summary>Resizes the label to its text when its overflow method asks for it.</summary>
    void ProcessText()
    {
        // ShrinkContent and ClampContent do nothing in this stub. NGUI's label scales the text
        // down until it fits (shrink) or cuts off what does not fit (clamp).
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        Vector2 size = printedSize;
        int w0 = mWidth, h0 = mHeight;
        if (mOverflow == Overflow.ResizeFreely)
        {
            mWidth = Mathf.Max(minWidth, Mathf.RoundToInt(size.x));
            if ((mWidth & 1) == 1) ++mWidth;
        }
        mHeight = Mathf.Max(minHeight, Mathf.RoundToInt(size.y));
        if ((mHeight & 1) == 1) ++mHeight;
        if (w0 != mWidth || h0 != mHeight) OnDimensionsChange();
    }

    /// <summary>
    /// The url of the [url=...] link shown at the world position, or of the link on the same line nearest to it within
    /// one glyph; null when there is none.
    /// </summary>
    public string GetUrlAtPositionWithFuzzyBoundary(Vector3 worldPos)
    {
        int index = GetCharacterIndexAtPosition(worldPos, true);
        return GetUrlAtCharacterIndex(index);
    }

    int GetCharacterIndexAtPosition(Vector3 worldPos, bool fuzzy)
    {
        if (string.IsNullOrEmpty(mText)) return -1;
        Vector3 local = transform.InverseTransformPoint(worldPos);
        Vector2 offset = pivotOffset;
        float left = -offset.x * mWidth;
        float top = -offset.y * mHeight + mHeight;
        float px = local.x - left;
        float py = top - local.y;

        UpdateNGUIText();
        if (mOverflow == Overflow.ResizeFreely) NGUIText.rectWidth = 1000000;
        int line = Mathf.FloorToInt(py / Mathf.Max(NGUIText.finalLineHeight, 1f));
        if (py < 0f) return -1;

        float x = 0f;
        int currentLine = 0;
        int best = -1;
        float bestDistance = float.MaxValue;
        for (int i = 0; i < mText.Length; ++i)
        {
            char ch = mText[i];
            if (ch == '\n') { ++currentLine; x = 0f; continue; }
            if (mEncoding && NGUIText.ParseSymbol(mText, ref i)) { --i; continue; }
            float w = NGUIText.GetGlyphWidth(ch, 0);
            if (x > 0f && x + w > NGUIText.rectWidth) { ++currentLine; x = 0f; }
            if (currentLine == line)
            {
                if (px >= x && px < x + w + NGUIText.finalSpacingX) return i;
                float distance = Mathf.Min(Mathf.Abs(px - x), Mathf.Abs(px - (x + w)));
                if (fuzzy && distance <= w && distance < bestDistance) { bestDistance = distance; best = i; }
            }
            x += w + NGUIText.finalSpacingX;
        }
        return best;
    }

    string GetUrlAtCharacterIndex(int index)
    {
        if (index < 0 || index >= mText.Length) return null;
        int linkStart = mText.LastIndexOf("[url=", index, System.StringComparison.Ordinal);
        if (linkStart == -1) return null;
        linkStart += 5;
        int closingBracket = mText.IndexOf("]", linkStart, System.StringComparison.Ordinal);
        if (closingBracket == -1) return null;
        int urlEnd = mText.IndexOf("[/url]", closingBracket, System.StringComparison.Ordinal);
        if (urlEnd == -1 || index <= urlEnd) return mText.Substring(linkStart, closingBracket - linkStart);
        return null;
    }
}
