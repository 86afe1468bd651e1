/*
 * Reads a comma-separated text file of texture replacements and turns it into an array of records,
 * all inside the constructor. Lines starting with "#" and empty lines are skipped. Every other
 * line must split into exactly nine fields: fields 0 and 1 are stored lowercased, fields 4, 5, 7
 * and 8 are parsed as floats, and the rest are ignored. The first bad line sets an error flag that
 * makes the loop skip all later lines, and callers read that flag and the record count through two
 * read-only properties.
 */
using System;
using System.IO;
using System.Globalization;

//manages the TAI archive (of new texture data)
namespace synMoveUV
{
    class TAI
    {
        public struct structTexture
        {
            public string TextureOld;
            public string TextureNew;
            public float WidthOffset;
            public float HeightOffset;
            public float Width;
            public float Height;
        }

        /// <summary>
        /// Raw lines of the file; kept after construction but not used outside the constructor.
        /// </summary>
        private string[] TAIFileStrings;

        /// <summary>
        /// Stays null if no line reaches the nine-field branch.
        /// </summary>
        public structTexture[] Textures;
        private bool _Error;
        private int _NoOfTextures;
        private string[] Errors;

        public TAI(String pFilename)
        {
            //split TAI into strings
            TAIFileStrings = File.ReadAllLines(pFilename);


            int LineCount = TAIFileStrings.GetLength(0);
            int ElementCount;
            string[] LineElements;
            float ConvertedElement;

            for (int LineNo = 0; LineNo < LineCount; LineNo++)
            {
                //ignore CSV comments and line breaks & errored TAI
                if (TAIFileStrings[LineNo].StartsWith("#") || TAIFileStrings[LineNo].Length == 0 || _Error) continue;

                //split line into CSV elements
                LineElements = TAIFileStrings[LineNo].Split(',');

                //if 9 elements present, good TAI
                if (LineElements.GetLength(0) == 9)
                {
                    //get number of current texture replacements and redim array for one more
                    if (Textures != null)
                    {
                        // The array grows by one per accepted line, so the old length is the index
                        // of the new slot: with 2 entries it becomes length 3 and index 2 is
                        // filled.
                        ElementCount = Textures.GetLength(0);
                        Array.Resize(ref Textures, ElementCount + 1);
                    }
                    else
                    {
                        Textures = new structTexture[1];
                        ElementCount = 0;
                    }

                    Textures[ElementCount].TextureOld = LineElements[0].ToLower();
                    Textures[ElementCount].TextureNew = LineElements[1].ToLower();

                    // InvariantCulture makes "0.5" parse the same on every locale; on failure the
                    // entry keeps 0 but is still counted.
                    if (float.TryParse(LineElements[4], CultureInfo.InvariantCulture, out ConvertedElement))
                    {
                        Textures[ElementCount].WidthOffset = ConvertedElement;
                    }
                    else
                    {
                        _Error = true;
                    }

                    if (float.TryParse(LineElements[5], CultureInfo.InvariantCulture, out ConvertedElement))
                    {
                        Textures[ElementCount].HeightOffset = ConvertedElement;
                    }
                    else
                    {
                        _Error = true;
                    }

                    if (float.TryParse(LineElements[7], CultureInfo.InvariantCulture, out ConvertedElement))
                    {
                        Textures[ElementCount].Width = ConvertedElement;
                    }
                    else
                    {
                        _Error = true;
                    }

                    if (float.TryParse(LineElements[8], CultureInfo.InvariantCulture, out ConvertedElement))
                    {
                        Textures[ElementCount].Height = ConvertedElement;
                    }
                    else
                    {
                        _Error = true;
                    }

                }
                else
                {
                    _Error = true;
                }
            }
            //recheck textures array
            _NoOfTextures = Textures != null ? Textures.GetLength(0) : 0;
        }   //Sub New

        public bool Malformed   //simple accessor for _Error
        {
            get { return _Error; }
        }

        /// <summary>
        /// Includes the entry whose parse failed, so check Malformed before trusting the last
        /// record.
        /// </summary>
        public int NoOfTextures //simple accessor for _NoOfTextures
        {
            get { return _NoOfTextures; }
        }


    }   //Class TAI
}   //Namespace
