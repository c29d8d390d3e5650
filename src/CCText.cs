/*
 * Lays out a string as a mesh with one quad per character and one per space that is kept, sized
 * from a CCFont's advances. Every property setter stores its value and then calls Rebuild, which
 * regenerates the whole mesh from the current text, font, width, wrap flag and line height. Awake
 * must have run before any setter is used, because Rebuild writes into the mesh that Awake
 * creates. Text runs left to right from x 0, and lines step downward from y 0.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bitmap text: a quad per character from the font's advances, rebuilt on every change.
/// </summary>
public class CCText : MonoBehaviour
{
    private string mText = "";
    private CCFont mFont;
    private float mWidth;
    private bool mWordWrap;
    private float mLineHeight = 1.0f;
    private MeshFilter mMeshFilter;

    public string Text
    {
        get { return mText; }
        set { mText = value; Rebuild(); }
    }

    public CCFont Font
    {
        get { return mFont; }
        set { mFont = value; Rebuild(); }
    }

    public float Width
    {
        get { return mWidth; }
        set { mWidth = value; Rebuild(); }
    }

    public bool WordWrap
    {
        get { return mWordWrap; }
        set { mWordWrap = value; Rebuild(); }
    }

    public float LineHeight
    {
        get { return mLineHeight; }
        set { mLineHeight = value; Rebuild(); }
    }

    public Mesh mesh
    {
        get { return mMeshFilter.mesh; }
    }

    /// <summary>
    /// Awake makes sure the object has a MeshRenderer and a MeshFilter. It then gives the filter a
    /// fresh mesh that belongs to this text alone.
    /// </summary>
    private void Awake()
    {
        if (GetComponent<MeshRenderer>() == null)
        {
            gameObject.AddComponent<MeshRenderer>();
        }
        mMeshFilter = GetComponent<MeshFilter>();
        if (mMeshFilter == null)
        {
            mMeshFilter = gameObject.AddComponent<MeshFilter>();
        }
        mMeshFilter.mesh = new Mesh();
    }

    private void Rebuild()
    {
        List<Vector3> vertices = new List<Vector3>();
        List<int> triangles = new List<int>();
        if (mFont != null)
        {
            float x = 0;
            float y = 0;
            float spaceAdvance = mFont.GetAdvance(' ');
            // Words are split on single spaces. Two spaces in a row give an empty word, so "a  b"
            // yields "a", "" and "b", and the empty word adds only a space.
            string[] words = mText.Split(' ');
            for (int i = 0; i < words.Length; i++)
            {
                if (i > 0)
                {
                    float wordWidth = 0;
                    foreach (char character in words[i])
                    {
                        wordWidth += mFont.GetAdvance(character);
                    }
                    // Example: with a space advance of 0.5, x at 3, a word 1.5 wide and a width of
                    // 4, the total is 3+0.5+1.5=5, which is more than 4. The space is then dropped
                    // and the word starts at x 0, one LineHeight times font lineHeight lower. The
                    // first word never wraps, and a word wider than Width is never broken.
                    if (mWordWrap && x + spaceAdvance + wordWidth > mWidth)
                    {
                        x = 0;
                        y -= mLineHeight * mFont.lineHeight;
                    }
                    else
                    {
                        AddQuad(vertices, triangles, x, y, spaceAdvance);
                        x += spaceAdvance;
                    }
                }
                foreach (char character in words[i])
                {
                    float advance = mFont.GetAdvance(character);
                    AddQuad(vertices, triangles, x, y, advance);
                    x += advance;
                }
            }
        }
        Mesh textMesh = mMeshFilter.mesh;
        // The triangles are cleared before the vertices are replaced. When the new text is
        // shorter, Unity rejects old triangle indices that point past the new vertex array.
        textMesh.triangles = new int[0];
        textMesh.vertices = vertices.ToArray();
        textMesh.triangles = triangles.ToArray();
    }

    /// <summary>
    /// Each quad has its top-left corner at (x, y), is the font's lineHeight tall and advance wide.
    /// Its height is not scaled by LineHeight, which only spaces the lines apart. The two triangles
    /// share the bottom-left and top-right corners.
    /// </summary>
    private void AddQuad(List<Vector3> vertices, List<int> triangles, float x, float y, float advance)
    {
        int first = vertices.Count;
        vertices.Add(new Vector3(x, y - mFont.lineHeight, 0));
        vertices.Add(new Vector3(x, y, 0));
        vertices.Add(new Vector3(x + advance, y, 0));
        vertices.Add(new Vector3(x + advance, y - mFont.lineHeight, 0));
        triangles.AddRange(new int[] { first, first + 1, first + 2, first, first + 2, first + 3 });
    }
}
