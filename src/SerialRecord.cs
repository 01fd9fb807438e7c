/*
 * Holds eleven text fields and a PathSpec range and converts them to and from one delimited
 * string. Each field is tied to a fixed index 0–11 of AppState.ContactCodeList. A field is written
 * as "$#%", its key, "#:@", then its value, and ParseRecord splits on those same markers. Range is
 * handed to PathSpec for its own parsing and serialising. Source keeps the raw text of the last
 * parse.
 */
using System;

public struct SerialRecord
{
    public string Name;
    public string Description;
    public string Comment;
    public string Location;
    public string Notes;
    public PathSpec Range;
    public string Category;
    public string Source;
    public string Status;
    public string Owner;
    public string Reference;
    public string Version;
    public string Remarks;
    /// <summary>
    /// The argument is ignored. Unlike default(SerialRecord), which leaves every string null, this
    /// sets each string to empty and Range to new PathSpec(0).
    /// </summary>
    public SerialRecord(int unused)
    {
        this.Name = string.Empty;
        this.Description = string.Empty;
        this.Comment = string.Empty;
        this.Location = string.Empty;
        this.Status = string.Empty;
        this.Owner = string.Empty;
        this.Reference = string.Empty;
        this.Version = string.Empty;
        this.Remarks = string.Empty;
        this.Notes = string.Empty;
        this.Range = new PathSpec(0);
        this.Category = string.Empty;
        this.Source = string.Empty;
    }
    /// <summary>
    /// Clears every field first, so a key missing from the text comes back empty, and keeps the
    /// whole input in Source, which Serialize does not write. In a segment only the text between
    /// the first and second "#:@" is kept. Unknown keys are ignored, and a repeated key keeps its
    /// last value. As a struct method it changes only the instance it is called on.
    /// </summary>
    public void ParseRecord(string text)
    {
        this.Name = string.Empty;
        this.Description = string.Empty;
        this.Comment = string.Empty;
        this.Location = string.Empty;
        this.Status = string.Empty;
        this.Owner = string.Empty;
        this.Reference = string.Empty;
        this.Version = string.Empty;
        this.Remarks = string.Empty;
        this.Notes = string.Empty;
        this.Range = new PathSpec(0);
        this.Category = string.Empty;
        this.Source = text;

        string[] parts;
        string key, value;

        foreach (string segment in text.Split(new string[] { "$#%" }, StringSplitOptions.None))
        {
            parts = segment.Split(new string[] { "#:@" }, StringSplitOptions.None);
            key = parts[0];
            value = "";
            if (parts.Length > 1) { value = parts[1]; }
            if (key == AppState.ContactCodeList[0])
            { this.Name = value; }
            else if (key == AppState.ContactCodeList[1])
            { this.Description = value; }
            else if (key == AppState.ContactCodeList[2])
            { this.Comment = value; }
            else if (key == AppState.ContactCodeList[3])
            { this.Location = value; }
            else if (key == AppState.ContactCodeList[4])
            { this.Notes = value; }
            else if (key == AppState.ContactCodeList[5])
            { this.Range.Parse(value); }
            else if (key == AppState.ContactCodeList[6])
            { this.Category = value; }
            else if (key == AppState.ContactCodeList[7])
            { this.Status = value; }
            else if (key == AppState.ContactCodeList[8])
            { this.Owner = value; }
            else if (key == AppState.ContactCodeList[9])
            { this.Reference = value; }
            else if (key == AppState.ContactCodeList[10])
            { this.Version = value; }
            else if (key == AppState.ContactCodeList[11])
            { this.Remarks = value; }
        }
    }
    /// <summary>
    /// Writes fields in list order 0 to 11 and skips empty ones, so an all-empty record gives an
    /// empty string and any other record starts with "$#%". Range is written only when its RawText
    /// is not empty, through its own Serialize.
    /// </summary>
    public string Serialize()
    {
        string result = "";
        if (this.Name != "")
        { result += "$#%" + AppState.ContactCodeList[0] + "#:@" + this.Name; }

        if (this.Description != "")
        { result += "$#%" + AppState.ContactCodeList[1] + "#:@" + this.Description; }

        if (this.Comment != "")
        { result += "$#%" + AppState.ContactCodeList[2] + "#:@" + this.Comment; }

        if (this.Location != "")
        { result += "$#%" + AppState.ContactCodeList[3] + "#:@" + this.Location; }

        if (this.Notes != "")
        { result += "$#%" + AppState.ContactCodeList[4] + "#:@" + this.Notes; }

        if (this.Range.RawText != "")
        { result += "$#%" + AppState.ContactCodeList[5] + "#:@" + this.Range.Serialize(); }

        if (this.Category != "")
        { result += "$#%" + AppState.ContactCodeList[6] + "#:@" + this.Category; }

        if (this.Status != "")
        { result += "$#%" + AppState.ContactCodeList[7] + "#:@" + this.Status; }

        if (this.Owner != "")
        { result += "$#%" + AppState.ContactCodeList[8] + "#:@" + this.Owner; }

        if (this.Reference != "")
        { result += "$#%" + AppState.ContactCodeList[9] + "#:@" + this.Reference; }

        if (this.Version != "")
        { result += "$#%" + AppState.ContactCodeList[10] + "#:@" + this.Version; }

        if (this.Remarks != "")
        { result += "$#%" + AppState.ContactCodeList[11] + "#:@" + this.Remarks; }

        return result;
    }
}
