using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Appearance data for one cat. Each dictionary is keyed by part name, and colours are float[4] in
/// r, g, b, a order.
/// </summary>
[Serializable]
public class cat
{
    private string name;
    public string BodyType;
    private Dictionary<string, int> partType = new Dictionary<string, int>(); //head, tail, body, ear1, ear2, leg1, leg2, leg3, leg4
    private Dictionary<string, int> patternType= new Dictionary<string, int>(); //head, tail, body, ear1, ear2, leg1, leg2, leg3, leg4
    private Dictionary<string, float[]> patternColor = new Dictionary<string, float[]>(); //head, tail, body, ear1, ear2, leg1, leg2, leg3, leg4
    private Dictionary<string, float[]> backgroundColor = new Dictionary<string, float[]>(); //head, tail, body, ear1, ear2, leg1, leg2, leg3, leg4


    /// <summary>
    /// Leaves all four dictionaries empty and BodyType null.
    /// </summary>
    public cat(string name)
    {
        this.name = name;
    }

	//default constructor for test cat
    public cat()
    {

        this.name = "Nugget";
        this.BodyType = "Normal";
        // These exact strings become the keys, so lookups must match them.
        string []AllParts = {"head","body", "tail","legs1", "legs2", "legs3", "legs4", "ear1", "ear2"};
                        
        for (int i = 0; i < AllParts.Length; i++)
        {

            this.partType.Add(AllParts [i],0);
            this.patternType.Add(AllParts [i],0);

            // All channels at 1 means white and fully opaque.
            this.patternColor.Add(AllParts[i], new float[] { 1f, 1f, 1f, 1f});
            this.backgroundColor.Add(AllParts[i], new float[] { 1f, 1f, 1f, 1f});
        }
    }

	//constructor for catalog cats
    public cat(string name, Dictionary<string, int> partType, Dictionary<string, int> patternType, Dictionary<string, Color> patternColor, Dictionary<string, Color> backgroundColor){
        this.name = name;
        // The caller's part and pattern dictionaries are kept by reference, so later changes by
        // the caller show up here. The colour maps are copied into new arrays instead.
        this.partType = partType;

        // Throws KeyNotFoundException when partType has no "body" key. Values other than 0, 1 or 2
        // leave BodyType null.
        if(partType["body"] == 0){
            this.BodyType = "Normal";
        }
        else if (partType["body"] == 1)
        {
            this.BodyType = "Fat";
        }
        else if (partType["body"] == 2)
        {
            this.BodyType = "Skinny";
        }

        this.patternType = patternType;
        foreach (KeyValuePair<string, Color> entry in patternColor){
            this.patternColor.Add(entry.Key, new float[] {entry.Value.r, entry.Value.g, entry.Value.b, entry.Value.a });
        }
        foreach (KeyValuePair<string, Color> entry in backgroundColor)
        {
            this.backgroundColor.Add(entry.Key, new float[] { entry.Value.r, entry.Value.g, entry.Value.b, entry.Value.a });
        }
    }

    //getter and setter for name
    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    //getter and setter for part type map, keys being the part, values are the id number of the part shape
    public Dictionary<string, int> PartType
    {
        // Returns the live dictionary, not a copy.
        get
        {
            return partType;
        }

        set
        {
            partType = value;
        }
    }

    //getter and setter for part to style map, keys being part, values are the id number of the sprite
    public Dictionary<string, int> PatternType
    {
        get
        {
            return patternType;
        }

        set
        {
            patternType = value;
        }
    }

    //getter and setter for pattern color map, keys a part of cat, values being float [] of RBGA
    public Dictionary<string, float[]> PatternColor
    {
        get
        {
            return patternColor;
        }

        set
        {
            patternColor = value;
        }
    }

    public Dictionary<string, float[]> BackgroundColor
    {
        get
        {
            return backgroundColor;
        }

        set
        {
            backgroundColor = value;
        }
    }
}
