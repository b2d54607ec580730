/*
 * Startup MonoBehaviour that validates the Android OBB file before leaving the first scene. Start
 * asks the Java activity for the OBB directory, appends ObbName, and checks three things: the file
 * is at least 8 bytes, its first 4 bytes read big-endian equal the file size, and its last 4 bytes
 * equal EndTag. On each frame Update then loads the Login scene if the check passed, or activates
 * the failure message object; its click handler quits the app. The path and the result are kept in
 * static fields.
 */
using System;
using System.IO;
using UnityEngine;

public class ObbPathUtility : MonoBehaviour
{
    bool isMouted;
    bool isShowMsgBox;
    bool obbhasError;
    public GameObject ObbCheckFailedMsg;
    public UICamera Cam;
    public static bool isObbPathReady;

    string firstScene = "OBBInitScene";

    public string ObbName = "/main.1.com.melvaro.epicfantasy.obb";
    public byte[] EndTag = new byte[]{0x55,0xAA,0xAA,0x55};
    public static string RawObbPath = string.Empty;
    public static string MountedObbPath = string.Empty;

    void Start ()
    {
        //获取Obb路径
        string obbPathFromAndroid = string.Empty;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.miviren.dzfs.CustomPlayerActivity"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obbPathFromAndroid = jo.Call<string>("UnityGetObbPath");
                Debug.Log("obbPathFromAndroid: " + obbPathFromAndroid);
            }
        }



        if (!String.IsNullOrEmpty(obbPathFromAndroid))
        {
          RawObbPath = obbPathFromAndroid + ObbName;
          if(File.Exists(RawObbPath))
          {
              FileInfo file = new FileInfo(RawObbPath);
              long totalObbFileLength = file.Length;
              // 8 bytes is the minimum that can hold the 4-byte length header plus the 4-byte end
              // tag.
              if (totalObbFileLength < 8)
              {
                  isObbPathReady = false;
                  obbhasError = true;
                  Debug.Log("Error: Obb File Size is Too Small : " + RawObbPath);
                  return;
              }

              using (BinaryReader reader = new BinaryReader(File.Open(RawObbPath, FileMode.Open)))
              {
                  reader.BaseStream.Seek(0, SeekOrigin.Begin);
                  var headerData = reader.ReadBytes(4);
                  bool isLittleEndian = BitConverter.IsLittleEndian;
                  // The header is most-significant byte first; reversing on little-endian hosts
                  // lets BitConverter read it that way, so bytes 00 00 10 00 give 4096.
                  if (isLittleEndian)
                  {
                      Array.Reverse(headerData);
                  }
                  uint lengthFromFile = BitConverter.ToUInt32(headerData, 0);
                  long lengthFromHeader = Convert.ToInt64(lengthFromFile);
                  if (totalObbFileLength != lengthFromHeader)
                  {
                      isObbPathReady = false;
                      obbhasError = true;
                      Debug.Log("Error: Obb File TotalLength doesn't Match, FileSize: " + totalObbFileLength + "HeaderSize: " + lengthFromHeader);
                      return;
                  }

                  // Reads the trailing 4 bytes; the first mismatching byte fails the check and
                  // logs all four.
                  reader.BaseStream.Seek( -4, SeekOrigin.End);
                  var endTagOfFile = reader.ReadBytes(4);
                  for (int i = 0; i != 4; ++i)
                  {
                      if (EndTag[i] != endTagOfFile[i])
                      {
                          isObbPathReady = false;
                          obbhasError = true;
                          Debug.Log("Error: Obb File EndTag doesn't Match,File End Tag is:");
                          for (int k = 0; k != 4; k++)
                          {
                              Debug.Log(string.Format("Pos:{0},Value: {1}" ,k ,endTagOfFile[k]));
                          }
                          return;
                      }
                  }
                  isObbPathReady = true;
              }
          }
          else
          {
              // A missing file sets only obbhasError, and isObbPathReady keeps its default false,
              // so Update takes the failure branch.
              obbhasError = true;
              Debug.Log("Failed to Find Obb File From : " + RawObbPath);
          }
        }
        else
        {
            obbhasError = true;
        }
    }



    void Update ()
    {
        // isShowMsgBox is not set in this class, so while the check has failed the second branch
        // runs again on every frame.
        if (isObbPathReady && !obbhasError)
        {
            Application.LoadLevel("Login");
        }
        else if (!isShowMsgBox && ObbCheckFailedMsg != null)
        {
            ObbCheckFailedMsg.SetActive(true);
            Debug.Log("Obb File Has Error,Show Quit MsgBox");
        }
    }

    void OnObbCheckFailedMsgClick()
    {
        Debug.Log("Application Quit: By Obb Check MsgBox");
        // Quits the application when invoked.
        Application.Quit();
    }

}
