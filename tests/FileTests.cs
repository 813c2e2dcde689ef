/*
 * Drives File over small temporary files, checking the words and lines it returns, its read
 * progress and its end-of-file state, including empty and missing files.
 */
using System.IO;
using Xunit;
namespace Swiftword;
public class FileTests
{
    // Writes the text into a new temporary folder and returns the file's path.
    private static string Write(string text)
    {
        // Each call gets its own new temporary folder, so tests never share or overwrite one
        // t.txt.
        string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "t.txt");
        System.IO.File.WriteAllText(path, text);
        return path;
    }
    [Fact]
    public void ReadsWords()
    {
        File file = new File();
        file.Start(Write("one two\r\nthree"));
        Assert.Equal("one", file.GetNextWord());
        Assert.Equal("two", file.GetNextWord());
        // Progress reaches 1000 once the file is fully read, so 500 here means halfway.
        Assert.Equal(500, file.PercentageRead());
        Assert.False(file.EndOfFile());
        Assert.Equal("three", file.GetNextWord());
        Assert.Equal(1000, file.PercentageRead());
        Assert.True(file.EndOfFile());
    }
    [Fact]
    public void ReadsLines()
    {
        File file = new File();
        file.Start(Write("ab\r\ncd\r\n"));
        Assert.Equal("ab", file.GetNextLine());
        Assert.Equal(500, file.PercentageRead());
        Assert.Equal("cd", file.GetNextLine());
        Assert.Equal(1000, file.PercentageRead());
        Assert.True(file.EndOfFile());
    }
    [Fact]
    public void MissingFileThrowsAndEnds()
    {
        File file = new File();
        file.Start(Write("a b"));
        // The empty file from Write exists but its .missing sibling does not, so Start throws, and
        // the file opened earlier must then count as ended.
        Assert.Throws<FileNotFoundException>(() => file.Start(Write("") + ".missing"));
        Assert.True(file.EndOfFile());
    }
    [Fact]
    public void EmptyFileIsFullyRead()
    {
        File file = new File();
        file.Start(Write(""));
        Assert.Equal(1000, file.PercentageRead());
        Assert.Equal("", file.GetNextWord());
        Assert.True(file.EndOfFile());
    }
}
