/*
 * Saves the scene's placed elements to XML, uploads them, and rebuilds a scene from a downloaded
 * level. SaveProcess walks every scene object that carries a SaveBeacon and writes one element per
 * object under a Level root, holding its transform and, for charges and charged mills, their
 * charge values. It then saves the file locally and starts Upload to post it. Start asks the
 * server how many levels exist, and PopulateList makes one button per level. A click goes through
 * SomethingToDo, which sets level and starts load; load downloads that file, clears the current
 * elements except the hero and recreates them from the prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;

public class SaveLevel : MonoBehaviour 
{
    // You must assign these fields in the inspector.
    public GameObject sampleButton;//the prefab for each button in the scrollview.
    public List<Items> itemList;
    int nomberlvl;//It is the number to count level
    int levelcount;//it is the numer of level in our database
    string level;//the string which represent the path of our file
	/// <summary>
	/// Hidden at start and again after a level finishes loading; nothing in this class shows it.
	/// </summary>
	public GameObject listTable;
	/// <summary>
	/// Shown only when the level count reply cannot be parsed while levelcount is still zero.
	/// </summary>
	public GameObject noConnection;
	/// <summary>
	/// SaveProcess shows this and stamps timeS, and Update hides it once more than two seconds have
	/// passed.
	/// </summary>
	public GameObject doneS;
	private float timeS;
	public Transform contentPanel;
    /// <summary>
    /// load sets components on these prefabs directly. The Charge prefab needs Charge and
    /// ChargeValueChanger components, and Mill_Charged needs a HingeJoint2D and a Charge on its
    /// first child.
    /// </summary>
    public GameObject Charge;
    public GameObject Hero;
    public GameObject Border;
    public GameObject Mill_Rotate;
    public GameObject Mill_Charged;
    public GameObject Bad_Platform;
    public GameObject Collectable;
    public GameObject Lighting;

    // Use this for initialization
    IEnumerator Start()
    {
		listTable.SetActive (false);
        //takes the number of file to count our limit number of button we want
        WWW ReadFile = new WWW("http://levels.example/Userlevels/Files.php");
        // Yields until the request completes, so the reply is always handled before PopulateList
        // runs.
        yield return ReadFile;

        // A reply of "12" sets levelcount to 12. Text that int.Parse rejects leaves levelcount at
        // its previous value, which is 0 on the first run.
        try { levelcount = int.Parse(ReadFile.text); }
        catch
        {
			// levelcount starts at zero and Start runs once, so any failed parse reaches this
			// branch with zero and shows the no-connection panel.
			if (levelcount == 0) 
			{
				noConnection.SetActive (true);
			}
        }
        // Also runs after a failed request; with levelcount 0 the loop creates no buttons.
        PopulateList();
    }
    
	// Update is called once per frame
	void Update () 
    {
		// timeS is 0 until the first save, so after the first two seconds of play doneS is
		// switched off every frame; each save resets timeS and keeps it visible for two more
		// seconds.
		if (Time.time - timeS > 2) 
		{
			doneS.SetActive (false);
		}
	}

	public void SaveProcess()
	{
		// Elements are built under docNode while it is still detached, and the root is attached
		// only after the loop; an XmlDocument takes a single root element.
		XmlDocument doc = new XmlDocument ();
		XmlNode docNode = doc.CreateElement ("Level");
		// FindObjectsOfType returns only active objects, so inactive elements are not written.
		foreach (GameObject item in FindObjectsOfType(typeof(GameObject)) as GameObject[])
		{
			// The beacon's elementType decides which element name and attributes are written;
			// objects without a beacon are skipped.
			if (item.GetComponent<SaveBeacon> () != null) 
			{
				// For the hero only the position is stored; its rotation and scale are not saved.
				if (item.GetComponent<SaveBeacon> ().elementType == Element.HERO) 
				{
					XmlElement tmp = doc.CreateElement ("Hero");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					// Numbers are written in the invariant culture, and load() reads them back in
					// it, so a level reads the same under every locale.
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);

					docNode.AppendChild (tmp);
				}
				// Borders store position, z rotation in degrees as eulerAngles reports it (0 to
				// 360), and local scale.
				if (item.GetComponent<SaveBeacon> ().elementType == Element.BORDER) 
				{
					XmlElement tmp = doc.CreateElement ("Border");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);
					
					XmlAttribute tmprot_z = doc.CreateAttribute ("rotation_z");
					tmprot_z.Value = item.transform.rotation.eulerAngles.z.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmprot_z);
					
					XmlAttribute tmpscale_x = doc.CreateAttribute ("scale_x");
					tmpscale_x.Value = item.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_x);
					
					XmlAttribute tmpscale_y = doc.CreateAttribute ("scale_y");
					tmpscale_y.Value = item.transform.localScale.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_y);
					
					docNode.AppendChild (tmp);
				}
				if (item.GetComponent<SaveBeacon> ().elementType == Element.CHARGE) 
				{
					
					XmlElement tmp = doc.CreateElement ("Charge");
					Debug.Log ("AA");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);
					
					// Only localScale.x is written, as scale_xy. load applies it to both axes, so
					// a charge with a different y scale comes back uniform.
					XmlAttribute tmpscale_xy = doc.CreateAttribute ("scale_xy");
					tmpscale_xy.Value = item.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_xy);
					
					XmlAttribute tmpvalue = doc.CreateAttribute ("Value");
					tmpvalue.Value = item.GetComponent<Charge> ().Value.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpvalue);

					// bool.ToString gives "True" or "False", and load compares against the exact
					// string "True".
					XmlAttribute typeOfCharge = doc.CreateAttribute ("Chargeable");
					// Charges are expected to carry ChargeValueChanger, not the menu variant.
					typeOfCharge.Value = item.GetComponent<ChargeValueChanger> ().chargeble.ToString ();
					tmp.SetAttributeNode (typeOfCharge);
					
					docNode.AppendChild (tmp);
				}
				if (item.GetComponent<SaveBeacon> ().elementType == Element.MILL_CONSTANTROTATE) 
				{
					XmlElement tmp = doc.CreateElement ("Mill_rotate");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);
					
					XmlAttribute tmprot_z = doc.CreateAttribute ("rotation_z");
					tmprot_z.Value = item.transform.rotation.eulerAngles.z.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmprot_z);
					
					XmlAttribute tmpscale_x = doc.CreateAttribute ("scale_x");
					tmpscale_x.Value = item.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_x);
					
					XmlAttribute tmpscale_y = doc.CreateAttribute ("scale_y");
					tmpscale_y.Value = item.transform.localScale.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_y);
					
					docNode.AppendChild (tmp);	
				}
				// Charged mills also store the charge held by their first child as little_charge.
				if (item.GetComponent<SaveBeacon> ().elementType == Element.MILL_CHARGED) 
				{
					XmlElement tmp = doc.CreateElement ("Mill_charged");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);
					
					XmlAttribute tmprot_z = doc.CreateAttribute ("rotation_z");
					tmprot_z.Value = item.transform.rotation.eulerAngles.z.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmprot_z);
					
					XmlAttribute tmpscale_x = doc.CreateAttribute ("scale_x");
					tmpscale_x.Value = item.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_x);
					
					XmlAttribute tmpscale_y = doc.CreateAttribute ("scale_y");
					tmpscale_y.Value = item.transform.localScale.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_y);
					
					XmlAttribute tmplittle_charge = doc.CreateAttribute ("little_charge");
					tmplittle_charge.Value = item.transform.GetChild (0).GetComponent<Charge> ().Value.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmplittle_charge);
					
					docNode.AppendChild (tmp);	
				}
				// Bad platforms store the same position, rotation and scale set as borders.
				if (item.GetComponent<SaveBeacon> ().elementType == Element.BAD_PLATFORM) 
				{
					XmlElement tmp = doc.CreateElement ("Bad_platform");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);
					
					XmlAttribute tmprot_z = doc.CreateAttribute ("rotation_z");
					tmprot_z.Value = item.transform.rotation.eulerAngles.z.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmprot_z);
					
					XmlAttribute tmpscale_x = doc.CreateAttribute ("scale_x");
					tmpscale_x.Value = item.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_x);
					
					XmlAttribute tmpscale_y = doc.CreateAttribute ("scale_y");
					tmpscale_y.Value = item.transform.localScale.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_y);
					
					docNode.AppendChild (tmp);	
				}
				// Collectables keep position only.
				if (item.GetComponent<SaveBeacon> ().elementType == Element.COLLECTABLE) 
				{
					XmlElement tmp = doc.CreateElement ("Collectable");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);

					docNode.AppendChild (tmp);	
				}
				// Lighting stores position, z rotation and local scale.
				if (item.GetComponent<SaveBeacon> ().elementType == Element.LIGHTING) 
				{
					XmlElement tmp = doc.CreateElement ("Lighting");
					
					XmlAttribute tmppos_x = doc.CreateAttribute ("position_x");
					tmppos_x.Value = item.transform.position.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_x);
					
					XmlAttribute tmppos_y = doc.CreateAttribute ("position_y");
					tmppos_y.Value = item.transform.position.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmppos_y);
					
					XmlAttribute tmprot_z = doc.CreateAttribute ("rotation_z");
					tmprot_z.Value = item.transform.rotation.eulerAngles.z.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmprot_z);
					
					XmlAttribute tmpscale_x = doc.CreateAttribute ("scale_x");
					tmpscale_x.Value = item.transform.localScale.x.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_x);
					
					XmlAttribute tmpscale_y = doc.CreateAttribute ("scale_y");
					tmpscale_y.Value = item.transform.localScale.y.ToString (CultureInfo.InvariantCulture);
					tmp.SetAttributeNode (tmpscale_y);
					
					docNode.AppendChild (tmp);	
				}
			}
		}
		doc.AppendChild (docNode);
		// Each save overwrites Save.xml in the persistent data folder.
		doc.Save(Path.Combine(Application.persistentDataPath, "Save.xml"));
		// Upload reads this file back from disk, so the synchronous Save above has to run first.
		StartCoroutine(Upload(Path.Combine(Application.persistentDataPath, "Save.xml")));
		doneS.SetActive (true);
		timeS = Time.time;
	}
	
	/// <summary>
	/// Asks the server for the current level count again and names the uploaded file with the number
	/// after it. Example: a reply of "5" uploads the file as Userlevel6.xml.
	/// </summary>
	IEnumerator Upload(string filename_wpath)
	{
		// A second count request is made at upload time, so the name reflects the count when the
		// post is made rather than at Start.
		WWW ReadFile = new WWW("http://levels.example/Userlevels/Files.php");
		yield return ReadFile;
		
		// The file is read only after the count reply arrives.
		byte[] bytes = File.ReadAllBytes(filename_wpath);
		
		WWWForm form = new WWWForm ();
		// A reply that int.Parse rejects throws here, which ends the coroutine before anything is
		// posted.
		form.AddBinaryData ("fileUpload", bytes, "Userlevel"+(int.Parse(ReadFile.text)+1)+".xml");
		
		// Posts the bytes as a multipart form under the field name fileUpload and waits for the
		// request to finish.
		WWW www = new WWW("http://levels.example/Userlevels/upload.php", form);
		
		yield return www;
	}
	
	IEnumerator load()
	{
        // level holds the clicked button's number text, so button 3 downloads Userlevel3.xml.
        WWW w = new WWW("http://levels.example/Userlevels/Userlevel" + level + ".xml");
        yield return w;
        // A failed download leaves the scene as it is.
        if (!string.IsNullOrEmpty(w.error))
            yield break;

        // The download is written to tmpsave.xml, replacing any earlier copy, and read back from
        // disk below.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "tmpsave.xml"), w.text);

		// Clears every beacon-marked element except the hero, which the Hero loop keeps and moves.
		// Destroy takes effect at the end of the frame.
		foreach (GameObject item in FindObjectsOfType(typeof(GameObject)) as GameObject[])
		{
			if (item.GetComponent<SaveBeacon> () != null) 
			{
				if (item.GetComponent<SaveBeacon> ().elementType != Element.HERO)
				{
					Destroy (item);
				}
			}
		}
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, external DTDs and entities that the file references are not fetched
        // while loading.
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(Path.Combine(Application.persistentDataPath, "tmpsave.xml"));

        // Each element kind is rebuilt by tag name, and a tag absent from the file yields an empty
        // list. A missing attribute, or a number float.Parse cannot read, throws and stops the
        // coroutine partway, leaving whatever was created so far.
        XmlNodeList dataList = xmlDoc.GetElementsByTagName("Charge");
        GameObject tmp;
        foreach (XmlNode item in dataList)
        { 
            tmp = Instantiate (Charge);
			tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
			// The single stored scale is used for both x and y, and z scale is set to 0.
			tmp.transform.localScale = new Vector3 (float.Parse (item.Attributes ["scale_xy"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["scale_xy"].Value, CultureInfo.InvariantCulture), 0);
			tmp.GetComponent<Charge>().Value = float.Parse(item.Attributes ["Value"].Value, CultureInfo.InvariantCulture);
			// Any value other than exactly "True" makes the charge non-chargeable.
			if (item.Attributes ["Chargeable"].Value == "True") 
			{
				tmp.GetComponent<ChargeValueChanger> ().chargeble = true;
			} 
			else 
			{
				tmp.GetComponent<ChargeValueChanger> ().chargeble = false;
			}
        }

        dataList = xmlDoc.GetElementsByTagName("Border"); 
        foreach (XmlNode item in dataList) 
        { 
				// Logs each border's parsed position before the border is created.
				Debug.Log (new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0));
                tmp = Instantiate(Border);
                tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.localScale = new Vector3 (float.Parse (item.Attributes ["scale_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["scale_y"].Value, CultureInfo.InvariantCulture), 0);
                // The saved degrees become the z rotation; x and y rotation are zeroed.
                tmp.transform.eulerAngles = new Vector3 (0, 0, float.Parse (item.Attributes ["rotation_z"].Value, CultureInfo.InvariantCulture));
        }
        
        dataList = xmlDoc.GetElementsByTagName("Hero"); 
        foreach (XmlNode item in dataList) 
        {
            // An existing Player-tagged object is moved instead of a new hero being created. With
            // several Hero elements the last one's position wins if that object is found each
            // time.
            if (GameObject.FindGameObjectWithTag("Player") != null)
            {
                tmp = GameObject.FindGameObjectWithTag("Player");
            }
			else
			{
                tmp = Instantiate(Hero);
			}
            tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
        }

        dataList = xmlDoc.GetElementsByTagName("Mill_rotate");
        foreach (XmlNode item in dataList) 
        {
                tmp = Instantiate(Mill_Rotate);
                tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.localScale = new Vector3 (float.Parse (item.Attributes ["scale_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["scale_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.eulerAngles = new Vector3 (0, 0, float.Parse (item.Attributes ["rotation_z"].Value, CultureInfo.InvariantCulture));
        }

        dataList = xmlDoc.GetElementsByTagName("Mill_charged");
        foreach (XmlNode item in dataList) 
        {
                tmp = Instantiate(Mill_Charged);
                tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.localScale = new Vector3 (float.Parse (item.Attributes ["scale_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["scale_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.eulerAngles = new Vector3 (0, 0, float.Parse (item.Attributes ["rotation_z"].Value, CultureInfo.InvariantCulture));
                tmp.transform.GetChild(0).GetComponent<Charge>().Value = float.Parse(item.Attributes["little_charge"].Value, CultureInfo.InvariantCulture);
            // The hinge's connected anchor is set to the same saved position as the transform.
            tmp.GetComponent<HingeJoint2D>().connectedAnchor = new Vector2 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture));
        }

        dataList = xmlDoc.GetElementsByTagName("Bad_platform");
        foreach (XmlNode item in dataList) 
        {
                tmp = Instantiate(Bad_Platform);
                tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.localScale = new Vector3 (float.Parse (item.Attributes ["scale_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["scale_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.eulerAngles = new Vector3 (0, 0, float.Parse (item.Attributes ["rotation_z"].Value, CultureInfo.InvariantCulture));
        }

        dataList = xmlDoc.GetElementsByTagName("Collectable");
        foreach (XmlNode item in dataList) 
        {
                tmp = Instantiate(Collectable);
                tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
        }

        dataList = xmlDoc.GetElementsByTagName("Lighting");
        foreach (XmlNode item in dataList) 
        {
                tmp = Instantiate(Lighting);
                tmp.transform.position = new Vector3 (float.Parse (item.Attributes ["position_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["position_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.localScale = new Vector3 (float.Parse (item.Attributes ["scale_x"].Value, CultureInfo.InvariantCulture), float.Parse (item.Attributes ["scale_y"].Value, CultureInfo.InvariantCulture), 0);
                tmp.transform.eulerAngles = new Vector3 (0, 0, float.Parse (item.Attributes ["rotation_z"].Value, CultureInfo.InvariantCulture));
		}
		// Hides the level list once every element kind has been rebuilt.
		listTable.SetActive (false);
    }

    /// <summary>
    /// nomberlvl is a field that is never reset, so a second call would continue numbering after
    /// the last button. With levelcount 3 a single call makes buttons 1, 2 and 3.
    /// </summary>
    private void PopulateList()
    {
        //this is the function to create the list of button which represent the list of level
        for (int i = 0; i < levelcount; ++i)
        {
            GameObject newButton = Instantiate(sampleButton);//to instantiate the button
            // The prefab must have a SampleButton with nameLabel, nomberLabel and button assigned.
            SampleButton button = newButton.GetComponent<SampleButton>();
            //because we cannot call the file number on the prefab we need that to modify it
            nomberlvl = nomberlvl + 1;
            // Button 2 reads "Name 2" and carries "2" as its number.
            button.nameLabel.text = "Name " + nomberlvl.ToString();
            button.nomberLabel.text = nomberlvl.ToString();

            // button is declared inside the loop body, so each lambda captures its own button. The
            // label text is read when the click happens.
            button.button.onClick.AddListener(() => { SomethingToDo(button.nomberLabel.text); });
            

            newButton.transform.SetParent(contentPanel);
        }

    }

    /// <summary>
    /// Called from each level button with that button's number text.
    /// </summary>
    public void SomethingToDo(string number)
    {
        // Has to be set before load starts, because load builds its download address from this
        // field.
        level = number;
        StartCoroutine(load());
    }
}
