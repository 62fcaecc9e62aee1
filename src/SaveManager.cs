/*
 * SaveManager writes and reads the player's game state as pretty-printed JSON in PlayerData.txt
 * under Application.persistentDataPath. SaveData builds a UserData1 from GameManager settings, a
 * ScoreData snapshot, the prize list and one CoinData per coin in manager.CoinsList, then
 * overwrites the file. LoadData deserializes that file back into UserData1, or returns null when
 * it is absent. FirstPlay reports true exactly while that file does not exist. Convert and
 * DeleteData act only on a separate PlayerPrefs.txt in the same folder, never on the save file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using JsonFx.Json;

// class for save game data 
public class SaveManager
{
    
    /// <summary>
    /// Backing field for the lazily created shared instance; it stays null until saveManager is
    /// first read.
    /// </summary>
    private static SaveManager _saveManager;
    private GameManager gameManager;
    private CoinManager coinManager;
    
    public SaveManager()
    {
    
    }

    /// <summary>
    /// Creates the instance on first access and returns the same one afterwards; the check has no
    /// locking, so it assumes access from a single thread.
    /// </summary>
    public static SaveManager saveManager
    {
        get
        {
            if (_saveManager == null)
            {
                _saveManager = new SaveManager();
            }
            return _saveManager;
        }
    }

    /// <summary>
    /// Save Game Data.
    /// </summary>
    /// <param name="manager">Manager - GameManager.</param>
	public void SaveData(GameManager manager, ScoreData scoreData, PrizeRootTypeList prizeList)
    {
        CteateData(manager, scoreData, prizeList);
    }

    /// <summary>
    /// Load Game Data.
    /// </summary>
    public UserData1 LoadData()
    {
        UserData1 _userData = null;
        // With no save file, nothing is read and the method returns null, so callers must handle a
        // null result on first run.
        if (File.Exists(savePath))
        {
            StreamReader fileReader = new StreamReader(savePath);
            string textFile = fileReader.ReadToEnd();
            fileReader.Close();
            
            // The JSON must match the public fields of UserData1; a malformed file throws here.
            _userData = JsonReader.Deserialize<UserData1>(textFile);
        }
        return _userData;
    }

    // Path save file.
    private static string savePath
    {
        get
        {
            // Both LoadData and CteateData use this one path, so a saved file is always read back
            // from the same location.
            return Application.persistentDataPath + "/PlayerData.txt";
        }
    }

    /// <summary>
    /// Determine is the first run programm or not.
    /// </summary>
    public bool FirstPlay()
    {
        // Any existing save file, even an empty or corrupt one, makes this return false.
        return !File.Exists(savePath);
    }

    // save game data
    private void CteateData(GameManager manager, ScoreData scoreData, PrizeRootTypeList prizeList)
    {
        UserData1 _userData = new UserData1();
       
        _userData.Mute = manager.Mute;
        // The pause time comes from GameManager.GetPauseTime, so the saved value reflects whatever
        // that method reports at save time.
        _userData.PauseTime = manager.GetPauseTime();

        _userData.Level = scoreData.Level;
        // Stored as local time in the current culture's default format, so the text differs
        // between machines with different locale settings.
        _userData.LastExitTime = SaveTime();
        _userData.CoinsCount = scoreData.CoinsCount;
        _userData.Score = scoreData.Score;
        

        // When prizeList is null, PrizeCollection keeps its default null and is serialized that
        // way.
        if (prizeList != null)
        {
            _userData.PrizeCollection = prizeList;
        }

        if (manager.CoinsList.Count > 0)
        {
            for (int i = 0; i < manager.CoinsList.Count; i++)
            {
                CoinData _coin = new CoinData();
                
                // Coin names depend only on list position, so the first coin becomes "Coin 0", the
                // second "Coin 1", and so on.
                _coin.CoinName = "Coin " + i.ToString();
                // The enum values are stored as ints; loading code must cast them back to the same
                // enum types, so reordering those enums changes what saved numbers mean.
                _coin.CoinType = (int)manager.CoinsList[i].cointType;
                _coin.PrizeType = (int)manager.CoinsList[i].prizeType;
                _coin.PrizeSubType = (int)manager.CoinsList[i].prizeSubType;
                
                Vector3 _position = manager.CoinsList[i].transform.position;
                _coin.PositionX = _position.x;
                _coin.PositionY = _position.y;
                _coin.PositionZ = _position.z;
                
                // The four raw quaternion components are saved rather than Euler angles, so the
                // exact rotation can be rebuilt with new Quaternion(x, y, z, w).
                Quaternion _rotation = manager.CoinsList[i].transform.rotation;
                _coin.RotationX = _rotation.x;
                _coin.RotationY = _rotation.y;
                _coin.RotationZ = _rotation.z;
                _coin.RotationW = _rotation.w;
				
                if (_coin != null)
                {
                    _userData.Coins.Add(_coin);
                }
            }
        }

        if (_userData != null)
        {
            JsonWriterSettings _setting = new JsonWriterSettings();
            _setting.PrettyPrint = true;

            JsonDataWriter _serializer = new JsonDataWriter(_setting);
            System.IO.StringWriter writer = new System.IO.StringWriter();

            _serializer.Serialize(writer, _userData);

            string jsonText = writer.ToString();
            // File.CreateText replaces any existing file, so each save fully overwrites the
            // previous one.
            StreamWriter fileWriter = File.CreateText(savePath);
            fileWriter.Write(jsonText);
            fileWriter.Close();
		}
    }

    // path mobile setting
    private static string convetPath
    {
        get
        {
            return Application.persistentDataPath + "/PlayerPrefs.txt";
        }
    }

    /// <summary>
    /// Convertor Data
    /// </summary>
    public bool Convert()
    {
        bool result = false;

        // True only when PlayerPrefs.txt exists; the content of that file is never read here.
        if (File.Exists(convetPath))
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Delete data from local file.
    /// </summary>
    public void DeleteData()
    {
        // Removes only PlayerPrefs.txt; PlayerData.txt, and so FirstPlay's result, is left as it
        // was.
        if (File.Exists(convetPath))
        {
            File.Delete(convetPath);
        }
    }
    
    private string SaveTime()
    {
        return System.DateTime.Now.ToString();
    }
}

// class for serialize/desirializ data
[System.Serializable]
public class UserData1
{  
    /// <summary>
    /// Public fields are what the JSON serializer writes and reads, so renaming one breaks loading
    /// of files saved before the rename.
    /// </summary>
    public bool Mute;
    public float PauseTime;
    
    public string Level;
    /// <summary>
    /// Level, CoinsCount and Score are kept as strings, copied unchanged from ScoreData.
    /// </summary>
    public string CoinsCount;
    public string Score;
    
    public PrizeRootTypeList PrizeCollection;

    /// <summary>
    /// Initialized so CteateData can add coins directly; an empty list serializes as an empty
    /// array.
    /// </summary>
    public List<CoinData> Coins = new List<CoinData>();

    public string LastExitTime;
    public bool Notification;
    /// <summary>
    /// CteateData never assigns this, so every written save carries true.
    /// </summary>
    public bool IsFirstPlay = true;
}

//Class for serialize/desirializ single coin
[System.Serializable]
public class CoinData
{
    public string CoinName;
    public int CoinType;
    public int PrizeType;
    public int PrizeSubType;

    public float PositionX;
    public float PositionY;
    public float PositionZ;

    public float RotationX;
    public float RotationY;
    public float RotationZ;
    public float RotationW;
}

/// <summary>
/// Plain holder passed into SaveData; its three strings are copied as-is into UserData1.
/// </summary>
public class ScoreData
{
    public string Level;
    public string CoinsCount;
    public string Score;
}
