/*
 * Saves and restores the local positions of six UI controls as XML kept in PlayerPrefs under the
 * key "UserSetting". Awake reapplies the stored layout, DoSave builds a fresh document through
 * SaveUIPosition and writes it back, and DoReset zeroes each control's x and y before saving. Each
 * control is stored as a child element of a UIPosition root, holding its integer x and y separated
 * by a space. SetDrag switches the CDragItem on each control between dragging and fixed.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class CUserSettings : MonoBehaviour {

	 
	public Transform changegun;
	public Transform pause;
	public Transform grenade;
	public Transform bloodbag;
	public Transform reload;
	public Transform buyBullet;
	private XmlDocument doc;

 
	public static bool dirty = false;
	void Awake()
	{
		UseStorePosition();
	}
	public void UseStorePosition()
	{
		// An empty string means nothing was saved yet, so the controls keep their scene positions.
		string info = PlayerPrefs.GetString("UserSetting",string.Empty);
		if(info != string.Empty)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(info);
			XmlNode node = doc["UIPosition"];
			
			// Each tag must exist under UIPosition with text in the "x y" form that
			// DoSaveUIPositon writes.
			SetUIPosition(changegun ,"changegun", node);
			SetUIPosition(pause,"pause",node);
			SetUIPosition(grenade,"grenade",node);
			SetUIPosition(bloodbag,"bloodbag",node);
			SetUIPosition(reload,"reload",node);
			SetUIPosition(buyBullet,"buyBullet",node);
			
		}
	}
	
	public void DoSave()
	{
		doc = new XmlDocument();
		XmlNode root = doc.CreateElement("UIPosition");
		
		SaveUIPosition(doc);
		
		//将XML文档信息传入XML编写器
		StringWriter xmlWriter = new StringWriter();
		XmlTextWriter writer = new XmlTextWriter(xmlWriter);
		doc.WriteTo(writer);
		
		string s = xmlWriter.ToString();
		Debug.Log("s "+s);
		// The stored string replaces any earlier layout.
		PlayerPrefs.SetString("UserSetting",s);
	}
	
	public void SetDrag(bool isDrag)
	{
		// Every control must carry a CDragItem component.
		foreach(Transform trans in new Transform[]{changegun,pause,grenade,bloodbag,reload,buyBullet})
		{
			if(isDrag)
				trans.GetComponent<CDragItem>().BeginDrag();
			else
				trans.GetComponent<CDragItem>().EndDrag();
		}
	}
	
	/// <summary>
	/// Only x and y change; z is kept.
	/// </summary>
	private void SetPosi(Transform transfom ,float x , float y)
	{
		Vector3 v3 = transfom.localPosition;
		v3.x = x;
		v3.y = y;
		transfom.localPosition = v3;
	}
	
	public void DoReset()
	{
		SetPosi(changegun,0,0);
		SetPosi(pause,0,0);
		SetPosi(grenade,0,0);
		SetPosi(bloodbag,0,0);
		SetPosi(buyBullet,0,0);
		SetPosi(reload,0,0);
		
		DoSave();
	}
	
	public void SaveUIPosition(XmlDocument doc)
	{
		// An existing UIPosition root is dropped first, because an XML document holds only one
		// root element.
		XmlNode root = doc["UIPosition"];
		if(root != null)
		{
			doc.RemoveChild(root);
		}
		
		root = doc.CreateElement("UIPosition");
		
		DoSaveUIPositon(changegun,"changegun",root,doc);
		DoSaveUIPositon(pause,"pause",root,doc);
		DoSaveUIPositon(grenade,"grenade",root,doc);
		DoSaveUIPositon(bloodbag,"bloodbag",root,doc);
		DoSaveUIPositon(reload,"reload",root,doc);
		DoSaveUIPositon(buyBullet,"buyBullet",root,doc);
		
		doc.AppendChild(root);
	}
	private void DoSaveUIPositon(Transform transform,string tag,XmlNode node,XmlDocument doc)
	{
		XmlNode childnode = doc.CreateElement(tag);
		// Coordinates are truncated to int, so a local x of 12.7 and y of -3.9 are written as "12
		// -3".
		childnode.InnerText = (int)(transform.localPosition.x) + " " + (int)(transform.localPosition.y);
		node.AppendChild(childnode);
	}
	
	private void SetUIPosition(Transform trans,string tag ,XmlNode node)
	{
		
		string positionText = node[tag].InnerText;
		// Splits on a single space; the two-argument Vector3 sets the restored z to 0.
		string []xy = positionText.Split(" ".ToCharArray());
		Vector3 v3 = new Vector3(int.Parse(xy[0]),int.Parse(xy[1]));
		trans.localPosition = v3;
	}
	 
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
