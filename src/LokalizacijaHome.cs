/*
 * Loads a language XML file from Resources, named by the saved "jezik" preference with local_en as
 * the fallback, and copies fixed child nodes of its root into the home screen's text fields when
 * the scene starts. For local_ar it then reverses the characters of every TextMesh string.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class LokalizacijaHome : MonoBehaviour
{
    public TextMesh[] Tekstovi;

    public Text quitText;
    public Text getAllText;
    public Text fullVersionText;
    public Text takePhotoText;

    public Text dressUpText;
    public Text makeUpText;

    public Text rateText;

    private TextAsset aset;
    // Use this for initialization
    void Start()
    {
        Lokalizuj();
    }

    void Lokalizuj()
    {


        string jezik = PlayerPrefs.GetString("jezik");
        aset = Resources.Load("Lokalizacija/" + jezik) as TextAsset;


        // Resources.Load yields null when no asset has the saved name, so the English file is
        // used.
        if (aset == null)
        {
            aset = Resources.Load("Lokalizacija/local_en") as TextAsset;
        }
        XmlDocument data = new XmlDocument();
        data.XmlResolver = null;
        data.LoadXml(aset.ToString());

        XmlNode svi = data.FirstChild;

        // Each field is picked by child position, so every language file must keep the same node
        // order and have at least 29 children, since index 28 is read.
        Tekstovi[1].text = svi.ChildNodes[13].InnerText;

        quitText.text = svi.ChildNodes[17].InnerText;
        getAllText.text = svi.ChildNodes[15].InnerText;
        fullVersionText.text = svi.ChildNodes[16].InnerText;
        takePhotoText.text = svi.ChildNodes[18].InnerText;

        makeUpText.text = svi.ChildNodes[19].InnerText;
        dressUpText.text = svi.ChildNodes[20].InnerText;

        rateText.text = svi.ChildNodes[28].InnerText;

        Tekstovi[9].text = svi.ChildNodes[22].InnerText;


        // Reversal touches only the Tekstovi entries; the UI Text fields keep their order.
        if (jezik == "local_ar")
        {
            SrediArapski();
        }
    }

    public void SrediArapski()
    {

        for (int i = 0; i < Tekstovi.Length; i++)
        {
            string TempText = Tekstovi[i].text;
            Tekstovi[i].text = string.Empty;

            for (int j = 0; j < TempText.Length; j++)
            {
                // Appends characters from the end: for "abc", j=0 adds 'c', then 'b', then 'a',
                // giving "cba".
                Tekstovi[i].text += TempText[TempText.Length - j - 1];
            }
        }
    }
}
