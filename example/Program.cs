using System;

//loads the TAI file named by the first argument and prints its entries
namespace synMoveUV
{
    class Program
    {
        static void Main(string[] args)
        {
            TAI tai = new TAI(args[0]);
            Console.WriteLine("Malformed: " + tai.Malformed);
            Console.WriteLine("NoOfTextures: " + tai.NoOfTextures);

            //Textures is null when there are none, so count up to NoOfTextures
            for (int i = 0; i < tai.NoOfTextures; i++)
            {
                TAI.structTexture t = tai.Textures[i];
                Console.WriteLine(t.TextureOld + " -> " + t.TextureNew + ": offset " + t.WidthOffset + ", " + t.HeightOffset + "; size " + t.Width + " x " + t.Height);
            }
        }
    }
}
