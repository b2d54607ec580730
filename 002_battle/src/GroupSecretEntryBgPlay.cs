/*
 * Scrolls a strip of three background textures sideways without end. While playing, Update moves
 * the parent by moveSpeed scaled by the fixed timestep. Each time the distance covered passes
 * another texture width, the trailing texture jumps to the leading end and the array is rotated so
 * that index order matches left-to-right order. ResetPlayBg puts the parent and each slot back
 * where Awake found them.
 */
using UnityEngine;

public class GroupSecretEntryBgPlay : MonoBehaviour
{
    private int texLength;

    public int moveSpeed = -30;

    private int moveLength;

    private bool isPlay;

    private Transform[] textures = new Transform[3];

    private Vector3[] texInitialPos = new Vector3[3];

    private Vector3 initialPos;

    void Awake()
    {
        // Bg1's width is used as the width of all three textures and must be non-zero for the
        // division in Update.
        texLength = transform.Find("Bg1").GetComponent<UITexture>().width;
        Transform tex1 = transform.Find("Bg1");
        Transform tex2 = transform.Find("Bg2");
        Transform tex3 = transform.Find("Bg3");
        textures[0] = tex1;
        textures[1] = tex2;
        textures[2] = tex3;

        initialPos = transform.localPosition;
        texInitialPos[0] = tex1.localPosition;
        texInitialPos[1] = tex2.localPosition;
        texInitialPos[2] = tex3.localPosition;
    }

    void Update()
    {
        if (isPlay)
        {
            // Each frame steps by Time.fixedDeltaTime * moveSpeed, so the default of -30 moves
            // left. Whole widths covered is |x| / texLength in integer division: with texLength
            // 1000, an |x| of 1000 gives 1, which exceeds moveLength 0, so one texture is recycled
            // and moveLength becomes 1.
            transform.localPosition = new Vector3(transform.localPosition.x + Time.fixedDeltaTime * moveSpeed, transform.localPosition.y, transform.localPosition.z);
            int moveDistance = Mathf.Abs((int)transform.localPosition.x);
            if ((moveDistance) / texLength > moveLength)
            {
                moveLength++;
                if (moveSpeed > 0)
                {
                    textures[2].localPosition = new Vector3(textures[0].localPosition.x - texLength, textures[0].localPosition.y, textures[0].localPosition.z);
                }
                else
                {
                    textures[0].localPosition = new Vector3(textures[2].localPosition.x + texLength, textures[2].localPosition.y, textures[2].localPosition.z);
                }
                UpdateTextureData();
            }
        }
    }

    /// <summary>
    /// Rotates the array to match the jump: for a leftward scroll the old [0] becomes the last
    /// entry, and for a rightward scroll the old [2] becomes the first.
    /// </summary>
    private void UpdateTextureData()
    {
        Transform[] resultNum=new Transform[textures.Length];
        for (int i = 0; i < textures.Length; i++)
        {
            if (moveSpeed>0)
            {
                if (i ==0)
                {
                    resultNum[i] = textures[textures.Length-1];
                }
                else
                {
                    resultNum[i] = textures[i-1];
                }
            }
            else
            {
                if (i == textures.Length-1)
                {
                    resultNum[i] = textures[0];
                }
                else
                {
                    resultNum[i] = textures[i + 1];
                }
            }
            
        }
        textures = resultNum;
    }
    public void StopPlayBg()
    {
        isPlay = false;
    }

    public void StartPlayBg()
    {
        isPlay = true;
    }

    public void ResetPlayBg()
    {
        isPlay = false;
        moveLength = 0;
        transform.localPosition = initialPos;
        // Because the array stays in slot order, slot i gets back its Awake position, whichever
        // texture now fills it.
        for (int i = 0; i < this.textures.Length&& i < this.texInitialPos.Length; i++)
        {
            textures[i].localPosition = texInitialPos[i];
        }
    }
}
