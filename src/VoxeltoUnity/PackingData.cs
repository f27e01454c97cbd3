/*
 * Copies a sizeU by sizeV grid of colours, row by row, into the flat TextureColors array. It can
 * add a one-pixel border that repeats the nearest edge colours. SameWith compares two blocks by
 * size and by their inner rows.
 */
using UnityEngine;

namespace VoxeltoUnity
{
    public class PackingData 
    {
        public int Width;
        public int Height;
        public Color[] TextureColors;

        public PackingData(int sizeU, int sizeV, Color[] colors, bool outline=true)
        {
            Width = sizeU;
            Height = sizeV;
            if (outline)
            {
                Width += 2;
                Height += 2;
            }
            // With outline, a 4x3 source becomes 6x5, which is 30 entries. colors must hold at
            // least sizeU*sizeV entries.
            TextureColors = new Color[Width * Height];

            //Copy into the texture
            if (outline)
            {
                for (int v = 1; v < Height-1; v++)
                {
                    // The left border pixel copies the first source colour of the row.
                    TextureColors[v * Width] = colors[(v - 1) * sizeU];
                    for (int u = 1; u < Width-1; u++)
                    {
                        TextureColors[v * Width + u] = colors[(v - 1) * sizeU + (u - 1)];
                    }
                    // Width - 3 equals sizeU - 1, so the right border copies the last source
                    // colour of the row.
                    TextureColors[v * Width + Width - 1] = colors[(v - 1) * sizeU + (Width - 3)];
                }
                // The top and bottom rows are copied from their neighbours after the side columns
                // are filled, so each corner ends up repeating the nearest source corner.
                for (int u = 0; u < Width; u++)
                {
                    TextureColors[u] = TextureColors[Width + u];
                    TextureColors[(Height - 1) * Width + u] = TextureColors[(Height - 2) * Width + u];
                }
            }
            else
            {
                for (int v = 0; v < Height; v++)
                {
                    for (int u = 0; u < Width; u++)
                    {
                        TextureColors[v * Width + u] = colors[v * sizeU + u];
                    }
                }
            }
        }

        public bool SameWith(PackingData other)
        {
            // The size check comes first, which keeps the index loop inside other.TextureColors.
            if (Width != other.Width || Height != other.Height)
            {
                return false;
            }
            //No need to compare the top and bottom border rows
            for (int v = Width, border= TextureColors.Length - Width; v < border; v++)
            {
                if (TextureColors[v] != other.TextureColors[v])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
