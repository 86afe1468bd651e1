/*
 * Tests TAI loading by writing lines to a temporary file, constructing a TAI from it, and checking
 * the parsed entries, the count and the Malformed flag. Load deletes the file once the constructor
 * returns, so every assertion relies only on what the constructor already read.
 */
using System.Globalization;
using System.IO;
using Xunit;

namespace synMoveUV
{
    public class TAITests
    {
        //writes the lines to a temporary TAI file and loads it
        private static TAI Load(params string[] pLines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, pLines);
            try
            {
                return new TAI(path);
            }
            finally
            {
                // Runs even when the constructor throws, so no temporary file is left behind.
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadReadsEntriesAndSkipsCommentsAndEmptyLines()
        {
            //a comma-decimal locale must not change how the numbers are read
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            TAI tai = Load("# comment", "", "Old.DDS,New.DDS,9,9,0.25,0.5,9,0.75,1", "", "a.dds,b.dds,9,9,1,2,9,3,4");
            CultureInfo.CurrentCulture = culture;

            Assert.False(tai.Malformed);
            Assert.Equal(2, tai.NoOfTextures);
            TAI.structTexture first = tai.Textures[0];
            // Names are expected in lower case, so "Old.DDS" is read as "old.dds".
            Assert.Equal("old.dds", first.TextureOld);
            Assert.Equal("new.dds", first.TextureNew);
            // Only fields five, six, eight and nine are checked: "0.25,0.5,9,0.75,1" gives 0.25,
            // 0.5, 0.75 and 1, and the 9 is skipped.
            Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, new[] { first.WidthOffset, first.HeightOffset, first.Width, first.Height });
            Assert.Equal("b.dds", tai.Textures[1].TextureNew);
        }

        [Fact]
        public void CommentsOnlyFileIsEmptyAndNotMalformed()
        {
            // A line starting with # counts as a comment even when it has nine valid fields.
            TAI tai = Load("# comment", "", "#a,b,0,0,1,2,0,3,4");

            Assert.False(tai.Malformed);
            Assert.Equal(0, tai.NoOfTextures);
        }

        [Theory]
        [InlineData("a,b,0,0,1,2,0,3")]     //8 fields
        [InlineData("a,b,0,0,,2,0,3,4")]    //empty width offset
        [InlineData("a,b,0,0,1,2,0,3,x")]   //non-numeric height
        public void BadLineSetsMalformedAndStopsReading(string pBadLine)
        {
            TAI tai = Load("a,b,0,0,1,2,0,3,4", pBadLine, "c,d,0,0,1,2,0,3,4");

            Assert.True(tai.Malformed);
            // The good line after the bad one must not be loaded, because reading stops at the
            // first bad line.
            Assert.DoesNotContain(tai.Textures, t => t.TextureOld == "c");
        }
    }
}
