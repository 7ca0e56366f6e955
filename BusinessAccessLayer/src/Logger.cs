using System;
using System.IO;

public class Logger
{
    private string fileName = string.Empty;
    	public Logger()
	{
		
	}

    /// <summary>
    /// File name Property
    /// </summary>
    public string FileName
    {
        get{ return fileName; }
        set{ fileName = value; }
    }

    /// <summary>
    /// For Writing File
    /// </summary>
    public void Write(string str)
    {
        try
        {
            // Create a file to write to.
            using (StreamWriter sw = File.CreateText(fileName))
            {
                // Write a string to the file.
                sw.Write(str);
                sw.Flush();
                sw.Close();
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
