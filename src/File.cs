using System;
using System.IO;
using System.Text;
namespace Swiftword;
public class File
{
    private string _filePath;
    private StreamReader _s;
    private long _position;
    private long _size;
    private bool _endOfFile = true;
    public bool Start(string filePath)
    {
        // Releases the previous file's handle before another file is opened.
        _s?.Dispose();
        _filePath = filePath;
        _endOfFile = false;
        _position = 0;
        try
        {
            _size = GetFileSize(filePath);
            _s = new StreamReader(_filePath, true);
        }
        catch
        {
            // Leaves the reader marked as finished if opening fails, then passes the exception to
            // the caller.
            _endOfFile = true;
            throw;
        }
        return _endOfFile;
    }
    public bool EndOfFile()
    {
        return _endOfFile;
    }
    public int PercentageRead()
    {
        // An empty file reports as fully read instead of dividing by zero.
        if (_size <= 0)
        {
            return 1000;
        }
        // Example: 250 characters read of 1000 gives 250, that is a quarter of the way through on
        // the 0 to 1000 scale.
        int i = (int)((_position * 1000) / _size);
        if (i > 1000)
        {
            i = 1000;
        }
        return i;
    }
    public string GetNextLine()
    {
        string line = _s.ReadLine();
        if (line == null)
        {
            _endOfFile = true;
            _s.Dispose();
            _s = StreamReader.Null;
            return "";
        }
        // Adds 2 per line for a CR LF terminator the reader strips, so for files with LF-only
        // endings the position runs ahead of the character count and PercentageRead caps at 1000.
        _position = _position + line.Length + 2;
        if (_s.EndOfStream)
        {
            // Releases the file handle at the end; the null reader keeps later calls returning an
            // empty string.
            _endOfFile = true;
            _s.Dispose();
            _s = StreamReader.Null;
        }
        return line;
    }
    public string GetNextWord()
    {
        int nchar = _s.Peek();
        // Skips leading whitespace so each call returns one word; at end of stream it returns an
        // empty string.
        while ((nchar != -1) && (Char.IsWhiteSpace(Convert.ToChar(nchar))))
        {
            _s.Read();
            _position++;
            nchar = _s.Peek();
        }
        StringBuilder strBuilder = new StringBuilder(String.Empty);
        if (nchar != -1)
        {
            while ((nchar != -1) && (!Char.IsWhiteSpace(Convert.ToChar(nchar))))
            {
                strBuilder.Append(Convert.ToChar(nchar));
                _s.Read();
                _position++;
                nchar = _s.Peek();
            }
        }
        if (_s.EndOfStream)
        { 
            // Releases the file handle at the end, as GetNextLine does.
            _endOfFile = true;
            _s.Dispose();
            _s = StreamReader.Null;
        }
        return strBuilder.ToString();
    }
    private long GetFileSize(string filePath)
    {
        // Counts decoded characters rather than bytes, so the total is on the same scale as
        // _position, which advances one per character read.
        long Size = 0;
        using (StreamReader str = new StreamReader(_filePath, true))
        {
            int nchar = str.Peek();
            while ((nchar != -1) && (!str.EndOfStream))
            {
                str.Read();
                Size++;
                nchar = str.Peek();
            }
        }
        return Size;
    }
}
