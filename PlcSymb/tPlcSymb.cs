using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using NCTlib;  
using MelbeDor;

namespace PlcSymb
{
/// <summary>
/// Eigenschaften eines symbolischen Variablennamens
/// </summary>
public class tPlcSymb
{
	public bool damaged = false;

	/// <summary>Auswahl der Gruppen</summary>
	public enum GroupEnum { Normal, Import, NC }
	/// <summary>Variablenname</summary>
	public string Name;
	/// <summary>Kommentar</summary>
	public string Comment;
	/// <summary>Geraeteadresse (Verwendung, falls keine Variablenbasierung)</summary>
	private int fIndex;
	/// <summary>Datentyp (Bitnummer fuer Bitvariablen)</summary>
	private int fType;
	/// <summary>Relativer Zugriff auf die Variable, die in BaseName eingetragen ist</summary>
	public int Offset;
	/// <summary>Mit dieser PLC-Variablen ist eine Variable auf der NC verknuepft</summary>
	public GroupEnum Group;
	/// <summary>Variablenbasierung: PLC-Variablenname des Originals</summary>
	private string fBaseName;
	public int fBit = -1;
	public List<string> BasedOnMe = new List<string>();	// names of the symbols based on this one
	public double doubleConstant;
	public int intConstant;
	NumberFormatInfo nfi = new NumberFormatInfo();// fuer Zahlenformatierung: etwaiger Umlaut

	tPlcSymbTable fTable;

	/// <summary>Initialisierung des Variablennamens mit Default-Werten</summary>
	public tPlcSymb(tPlcSymbTable iTable)
	{
		fTable = iTable;
	}

	/// <summary>Initialisierung des Variablennamens</summary>
	/// <param name="iName">Symbol-Name</param>
	/// <param name="iComment">Kommentar zum Symbol</param>
	/// <param name="iIndex">Adresse</param>
	/// <param name="iType">Datenformat</param>
	/// <param name="iGroup">Zugehoerige Gruppe</param>
	public tPlcSymb(string iName,string iComment,int iIndex,int iType, GroupEnum iGroup, tPlcSymbTable iTable)
	{
		Name = iName;
		Comment  = iComment;
		fIndex = iIndex;
		fType = iType;
		Group = iGroup;
		fTable = iTable;
	}
	
	/// <summary>Abfrage des Datentyps</summary>
	public int Type
	{
		get
		{
			return fType;
		}
	}

	/// <summary>Ermittlung des Basisvariablennamen</summary>
	private tPlcSymb Base
	{
		get 
		{
			if ((BaseName == null) || (BaseName == "")) return null;
			return fTable.GetSymb(BaseName);
		}
	}

	/// <summary>
	/// Abfrage/Zuordnung der Bitnummer
	/// </summary>
	public int Bit
	{
		get {
			return fBit;
		}
		set {
			fBit = value;
		}
	}

	/// <summary>Abfrage des Basisvariablennamen</summary>
	public string BaseName
	{
		get
		{
			return fBaseName;
		}
	}

	/// <summary>
	/// Abruf/Zuordnung des BaseName
	/// </summary>
	public void ResetBaseName()
	{
		// Alten Base loeschen
		DeleteOldBase();
		fBaseName = "";
	}
	public void SetBaseName(string val)
	{
		if (fBaseName != val)
		{
			tPlcSymb b = fTable.GetSymb(val); 
			if (b == null) 
			{
				VELRETORMessageBox.Show(null, PLC_Language.Err42 + ": " + val);
				throw new ApplicationException(PLC_Language.Err42);
			}
			// Alten Base loeschen
			DeleteOldBase();
			b.BasedOnMe.Add(Name);
			fBaseName = val;
		}
	}
	private void DeleteOldBase()
	{
		tPlcSymb b = null;
		if ( (fBaseName != null) && (fBaseName != "") )
			b = fTable.GetSymb(fBaseName);
		if (b != null) b.BasedOnMe.Remove(Name);
	}

	/// <summary>Lade-Routine fuer eine Variablentabelle</summary>
	/// <param name="br">BinaryReader-Objekt fuer die Datei</param>
	/// <param name="ver">Datei-Version</param>
	public void Open(BinaryReader br, int ver)
	{
		Name = br.ReadString();
		fType = br.ReadInt32();
		fIndex = br.ReadInt32();
		Comment = br.ReadString();
		fBaseName = br.ReadString();
		Offset = br.ReadInt32();
		if (ver >= 7)
		{
		  Bit	= br.ReadInt32();	  
		}
		doubleConstant = br.ReadDouble();
		if (ver >= 21)
		{
			intConstant = br.ReadInt32();
		}
		Group = (GroupEnum) br.ReadInt32();
		if (Group == GroupEnum.NC)
		{
			try
			{
				object val = PLC_NCSymb.ResourceManager.GetObject(Name, Language.Culture);
				if (val != null) Comment = val.ToString();
			}
			catch {}
		}
	}

	/// <summary>Schreiben der Variablentabelle in eine Datei</summary>
	/// <param name="bw">BinaryWriter-Objekt fuer die Datei</param>
	public void Save(BinaryWriter bw)
	{
		try 
		{
			bw.Write(Name);
			bw.Write(Type);
			bw.Write(fIndex);
			if (Comment == null) Comment = "";
			bw.Write(Comment);
		}
		catch 
		{
			//ggf. eine Fehlermeldung
			VELRETORMessageBox.Show(null, "File Save error: " + Name);
			throw;
		}

		if ((BaseName == null) || (BaseName == "")) 
		{
			bw.Write("");
		}
		else 
		{
			bw.Write(BaseName);
		}

		bw.Write(Offset);
		bw.Write(Bit);
		bw.Write(doubleConstant);
		bw.Write(intConstant);
		bw.Write((int) Group);
	}

	/// <summary>Abrufroutine fuer die logischen Device-Nummer</summary>
	public int Index
	{
		get
		{
			if (Base != null) return Base.Index + Offset;
			return fIndex  + Offset;
		}
	}

	/// <summary>Fuellung der tPlcSymb-Klasse</summary>
					/// <param name="newSymbolicName">symbolischer Variablen-Name <=33 Zeichen</param>
					/// <param name="newPhysicalName">Variablenname 0100.02 oder 0100.B04 oder *2.56 oder #568</param>
					/// <param name="newComment">Kommentar</param>
					/// <param name="newBase">Variablenbasierung: PLC-Variablenname des Originals</param>
					/// <param name="newOffset">Variablenbasierung: relativer Zugrif auf die Variable, die in BaseName eingetragen ist</param>
					/// <param name="newBit">Variablenbasierung: Bitnummer, falls keine fIndex angegeben ist </param>
				/// <returns>true = fehlerfrei</returns>
	public bool FillSymb(string newSymbolicName,
		string newPhysicalName,
		string newComment,
		string newBase,
		string newOffset,
		string newBit,
		tPlcSymb.GroupEnum iGroup
		)
	{
		try
		{
			ResetBaseName();
			Name = newSymbolicName;
			if (newOffset == "") 
			{
				Offset = 0;
			}

			if ((newBase == null) || (newBase == ""))
			{ // Eigenstaendige PLC-Variable
				// Vorher die Basis - falls vorhanden loeschen
				ResetBaseName();
				if (newPhysicalName[0] == '#')
				{ // PLC Konstante #
					fType = -4;
					intConstant = Convert.ToInt32(newPhysicalName.Substring(1));
				}
				else if (newPhysicalName[0] == '*')
				{ // PLC Konstante *
					fType = -3;
					NumberFormatInfo nfi = new NumberFormatInfo();
					doubleConstant = Convert.ToDouble(newPhysicalName.Substring(1), nfi);
				}
				else
				{ // PLC-Variable
					string[] words = newPhysicalName.Split('.');
					fIndex = Convert.ToInt32(words[0]);
					Bit = -1;
					if (words.Length > 1) {
						fType = Convert.ToInt32(words[1]);
					} else {
						fType = -1;
					}
				}
			}
			else
			{ // Von anderer Variablen spiegeln
				SetBaseName(newBase);
				if ((newOffset == null) || (newOffset == ""))
				{
					Offset = 0;
				}
				else
				{
					Offset = Convert.ToInt32(newOffset);
				}
				Comment = newComment;
				// Zuordnung
				if ((newBit == null) || (newBit == ""))
				{ // Kein Bit: = Base.Type
					Bit = -1;
					fType = Base.Type;
				}
				else
				{ // Bit
					Bit = Convert.ToInt32(newBit);
					if (0 <= Base.Type)
						fType = Base.Type + Bit;
					else if ((Base.Type <= -1) && (-2 <= Base.Type)) 
						fType = Bit;
					else 
						fType = Base.Type; // Error
				}
				fIndex = Base.fIndex;
			}
		}
		catch 
		{
			return false;
		}

		damaged = false;
		Comment = newComment;
		Group = iGroup;

		return true;// Eingabe fehlerfrei
	}

	/// <summary>ListeView-Item erstellungs-Routine</summary>
	public ListViewItem ListViewItem
	{
		get
		{
			if (Base == null)
			{
				return new ListViewItem(new string[] {Name, AddStr, Comment, "", "", "", Group.ToString()});
			}
			else
			{
				string bitstr;
				bitstr = Bit.ToString();
				if (Bit < 0) 
					bitstr = "";

				return new ListViewItem(new string[] {Name, AddStr, Comment, BaseName, Offset.ToString(), bitstr, Group.ToString()});
			}
		}
	}

	/// <summary>Routine lieferte die PLC-Variable </summary>
	/// <returns>PLC-Variablenname in der Form: "0000.00"</returns>
	public string AddStr
	{
		get
		{
			switch(Type)
			{
				case -2:
				case -1:
					return Index.ToString("0000");
				case -3:
					return '*' + doubleConstant.ToString(nfi);
				case -4:
					if (Base != null) 
						return '#' + (Base.intConstant + Offset).ToString();
					return '#' + intConstant.ToString();
				default:
					return Index.ToString("0000") + "." + Type.ToString("00");
			}
		}
	}

	// Symb Ref liefert die PLC-Variable mit (falls vorhanden auf einer anderen Variablen) 'geglättet'
	public string AddressRefStr
	{
		get
		{
			if (Base != null)
			{
				string ret = "";

				if (Base.Name != "")
				{
					ret = Base.Name;
					if (0 <= Bit)
					{
						ret += "." + Bit.ToString("00");
					}
					ret += ",#" + Offset.ToString();
				}
				else
				{
					ret = AddStr;
				}

				return ret;
			}
			return AddStr;
		}
	}

	/// <summary>Symbol fuer einen bestimten Eintrag in der Ein-Ausgabe-Tabelle</summary>
	public string PhysKey
	{
		get
		{
			return AddStr + Name;
		}
	}

	/// <summary>Routine zur symbolischen Beschreibung der PlcSymbTable</summary>
	/// <param name="input">PLC-Variablenname</param>
	/// <param name="oBase">als Referenz, Ueberschreibung eventueller von diesem String</param>
	/// <returns>Index auf eintrag</returns>
	public int GetReferenceData(string input, ref string[] oBase)
	{
		try
		{
			string[] probArray = input.Split(',');
			string[] phyArray = probArray[0].Split('.');
			
			if (AddSymbolForm.AllNum(phyArray[0]))
			{ // Eingabe: 0100 ohne weitere Infos
				return -1;
			}
			else if ((input[0] == '*') || (input[0] == '#')) 
			{ // Konstante
				return 1;
			}
			else
			{
				string ret = phyArray[0];
				bool offsetFind = false;
				bool phyBit = false;

				if ((probArray.Length == 2) && (probArray[1][0] == '#'))
				{
					int prob = Convert.ToInt32(probArray[1].Substring(1));
					if (0 <= prob)
					{
						oBase[1] = prob.ToString();
						oBase[2] = "";
						offsetFind = true;
					}
				}
				if ((phyArray.Length == 2) && (phyArray.Length == 2))
				{
					int prob = Convert.ToInt32(phyArray[1]);
					if ((0 <= prob) && (prob < 32))
					{
						if (!offsetFind) 
							oBase[1] = "0";

						oBase[2] = prob.ToString();
						phyBit = true;
					}
				}

				if (offsetFind || phyBit)
				{
					oBase[0] = ret;
					return 0;
				}
				// Fall 0140 = 0140 mit gleichem Inhalt
				if ((phyArray.Length == 1) && (probArray.Length == 1) && (input == phyArray[0]) && (input == probArray[0]))
				{
					oBase[0] = ret;
					oBase[1] = "0";
					oBase[2] = "";
					return 0;
				}
			}
		}// Eingabefehler
		catch {}

		return -1;
	}

}// class tPlcSymb
}// namespace PlcSymb
