/*
 * Reads a text file one line or one whitespace-separated word at a time and reports progress in
 * tenths of a percent. Start must be called first: it counts the file's characters with a separate
 * reader pass, then opens the reader that GetNextLine and GetNextWord consume. At end of stream
 * the flag is set and the reader becomes StreamReader.Null.
 */
using System;
using System.IO;
using System.Text;
namespace Swiftword;
public class File
{
    private string _filePath;
    private StreamReader _reader;
    private long _position;
    private long _size;
    /// <summary>
    /// Starts true so EndOfFile reports finished before any Start.
    /// </summary>
    private bool _endOfFile = true;
    public bool Start(string filePath)
    {
        // Releases the previous file's handle before another file is opened.
        _reader?.Dispose();
        _filePath = filePath;
        _endOfFile = false;
        _position = 0;
        try
        {
            _size = GetFileSize(filePath);
            _reader = new StreamReader(_filePath, true);
        }
        catch
        {
            _endOfFile = true;
            throw;
        }
        // Returns false on success because the flag was just reset; on failure the flag is true
        // and the exception is rethrown.
        return _endOfFile;
    }
    public bool EndOfFile()
    {
        return _endOfFile;
    }
    public int PercentageRead()
    {
        // An empty file reports 1000 (complete), which also avoids dividing by zero.
        if (_size <= 0)
        {
            return 1000;
        }
        // For example, position 250 of size 1000 gives 250, meaning 25.0%.
        int percentage = (int)((_position * 1000) / _size);
        // Each line adds two for its line break, which can push the count past the size, so the
        // result is capped at 1000.
        if (percentage > 1000)
        {
            percentage = 1000;
        }
        return percentage;
    }
    public string GetNextLine()
    {
        string line = _reader.ReadLine();
        if (line == null)
        {
            _endOfFile = true;
            _reader.Dispose();
            _reader = StreamReader.Null;
            return "";
        }
        _position = _position + line.Length + 2;
        if (_reader.EndOfStream)
        {
            // Releases the file handle at the end; the null reader keeps later calls returning an
            // empty string.
            _endOfFile = true;
            _reader.Dispose();
            _reader = StreamReader.Null;
        }
        return line;
    }
    public string GetNextWord()
    {
        int nchar = _reader.Peek();
        // Skips leading whitespace and counts it in the position.
        while ((nchar != -1) && (Char.IsWhiteSpace(Convert.ToChar(nchar))))
        {
            _reader.Read();
            _position++;
            nchar = _reader.Peek();
        }
        StringBuilder strBuilder = new StringBuilder(String.Empty);
        if (nchar != -1)
        {
            while ((nchar != -1) && (!Char.IsWhiteSpace(Convert.ToChar(nchar))))
            {
                strBuilder.Append(Convert.ToChar(nchar));
                _reader.Read();
                _position++;
                nchar = _reader.Peek();
            }
        }
        if (_reader.EndOfStream)
        { 
            // Releases the file handle at the end, as GetNextLine does.
            _endOfFile = true;
            _reader.Dispose();
            _reader = StreamReader.Null;
        }
        return strBuilder.ToString();
    }
    private long GetFileSize(string filePath)
    {
        long size = 0;
        // Opens _filePath, which Start sets before calling, and counts decoded characters rather
        // than bytes.
        using (StreamReader reader = new StreamReader(_filePath, true))
        {
            int nchar = reader.Peek();
            while ((nchar != -1) && (!reader.EndOfStream))
            {
                reader.Read();
                size++;
                nchar = reader.Peek();
            }
        }
        return size;
    }
}
