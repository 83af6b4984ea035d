/*
 * Opens the device's mail client with a feedback message, whose URL-escaped body lists device
 * details and the player id.
 */
using UnityEngine;

public class UIMailButton : MonoBehaviour {

    public void SendEmail()
    {
        string email = "feedback@mail.example";
        string subject = EscapeMailURL("Tap Craft 1.0.0");
        // Device and system fields plus the player id, each on its own line.
        string all_char = string.Format("deviceModel {0} \n operatingSystem {1} \n deviceName {2} \n graphicsDeviceName {3} \n graphicsMemorySize {4} \n graphicsDeviceVersion {5} \n processorCount {6} \n systemMemorySize {7} \n id {8} \n", SystemInfo.deviceModel, SystemInfo.operatingSystem, SystemInfo.deviceName, SystemInfo.graphicsDeviceName, SystemInfo.graphicsMemorySize, SystemInfo.graphicsDeviceVersion, SystemInfo.processorCount, SystemInfo.systemMemorySize,PlayerID.player_id);
        string body = EscapeMailURL("Text: \r\n \r\n \r\n \r\n \r\n \r\n" + all_char);
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    string EscapeMailURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
