/*
 * Caches networking session values (player ids, room name, login and networking flags), which
 * default to -1 or empty. The latest constructed instance is exposed through a static field.
 * UpdateStates walks a JSON array of records and parses player_id and created_at from each. It
 * also parses PlayerNumber and eventId from a nested JSON string under "json". An error is logged
 * for each value that is missing or not positive.
 */
using System;
using SimpleJSON;
using UnityEngine;

public class NetworkingDataCacheModel
{
    public int PlayerNumber = -1;
    public int PlayerId = -1;
    public int PlayerServerID = -1;
    public bool isLoginToServer = false;
    private bool isNetworkingGame = false;
    public string RoomName = string.Empty;
    /// <summary>
    /// Every constructor call sets this, so it refers to the most recent instance. The finalizer
    /// clears it only if it still points at the object being finalized.
    /// </summary>
    public static NetworkingDataCacheModel instance;

    public bool isNetworking
    {
        get { return isNetworkingGame; }

        set { isNetworkingGame = value; }
    }


    public NetworkingDataCacheModel()
    {
        instance = this; 
    }
    ~NetworkingDataCacheModel()
    {
        if (instance == this)
            instance = null;
    }
    public void UpdateStates(JSONNode jsonArray)
    {
        if (jsonArray == null)
        {
            Log.Error("NetworkingDataCacheModel parse ERROR jsonArray==NULL");
            return;
        }

        foreach (JSONNode node in jsonArray.AsArray)
        {
            int player_id = -1;
            int created_at = -1;
            Log.Write("node: " + node.ToString());
            if (node["player_id"] != null)
            {
                // A missing, non-numeric or out-of-range value makes Int32.Parse throw. The empty
                // catch then leaves player_id at -1, which the check below logs.
                try
                {
                    player_id = Int32.Parse(node["player_id"].Value);
                }
                catch
                {
                }
            }
                        
            if (node["created_at"] != null)
            {
                try
                {
                    created_at = Int32.Parse(node["created_at"].Value);
                }
                catch
                {
                }
            }
            if (player_id <= 0)
            {
                Log.Error("NetworkingDataCacheModel  ERROR player_id:" + player_id);
            }
            if (created_at <= 0)
            {
                Log.Error("NetworkingDataCacheModel  ERROR created_at:" + created_at);
            }

            if (node["json"] != null)
            {
                int PlayerNumber = -1;
                // The "json" field holds a string, which is parsed again as a separate JSON
                // document.
                string json = (string)node["json"];
                JSONNode result_json = JSONNode.Parse(json);

                // Comparing a SimpleJSON lookup with null is how this code detects a missing key.
                if (result_json["PlayerNumber"] != null)
                {
                    PlayerNumber = result_json["PlayerNumber"].AsInt;
                }
                else
                {
                    Log.Error("NetworkingDataCacheModel json[\"PlayerNumber\"] == NULL");
                }

                int eventId = -1;
                if (result_json["eventId"] != null)
                {
                    eventId = result_json["eventId"].AsInt;
                }
                else
                {
                    Log.Error("NetworkingDataCacheModel json[\"eventId\"] == NULL");
                }
            }
            else
            {
                Log.Error("NetworkingDataCacheModel parse ERROR player_id:" + player_id + " created_at:" + created_at);
            }
        }

    }
}
