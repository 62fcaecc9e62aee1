/*
 * Loads one language's localisation XML when the scene starts. Start takes an index from langState
 * in Manual mode, or from the system language otherwise. IdentXML then parses the LandXML entry at
 * that index into a static document and root that all instances share.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class Localisation : MonoBehaviour {

	public static Localisation local;

	public enum State{Automatic, Manual};
	public State state;
	public enum LangState
	{
		Eng,
	};

	public LangState langState;
	public UnityEngine.Object[] LandXML;
	private static XmlDocument xmlDocument;
	private static XmlElement rootElement;
	private static XmlNode rootNode;

	private static Dictionary<string,int> cm;

	void Awake() {
		local = this;
	}

	void Start() {
		IdentLang();
	}
	private void IdentLang()
	{

		if(state == State.Manual)
		{
			if(xmlDocument == null)
			{
				xmlDocument = new XmlDocument();
			}
			IdentXML((int)langState);
		}
		else{
			IdentXML(IdentSystemLang());
		}
	}
	void IdentXML(int index)
	{
		if(xmlDocument == null)
		{
			xmlDocument = new XmlDocument();
		}
		xmlDocument.XmlResolver = null;
		
		// The XML text comes from the asset's ToString, and the index must lie within LandXML.
		string xmlString = LandXML[index].ToString();
		xmlDocument.Load( new StringReader(xmlString) );
		
		rootElement = xmlDocument.DocumentElement;
		rootNode = rootElement;
		
	}

	int IdentSystemLang()
	{
		int langIndex = 0;
		string systemLang = Application.systemLanguage.ToString();

		switch(systemLang)
		{
		case "English":
			langIndex = 0;
			break;
		// Russian gives index 1, so LandXML needs a second entry for it; every other language
		// falls back to 0.
		case "Russian":
			langIndex = 1;
			break;
		default:
			langIndex = 0;
			break;
		}


		return langIndex;
	}

	
}
