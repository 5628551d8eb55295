// Stands in for the game's web service: draws its images (verification text, news) as 24-bit BMP
// files, a format Mono's System.Drawing reads without any codec.
static class Images
{
    // 5x7 glyphs: the character, then its 7 rows, each a base-32 digit whose 5 bits are the pixels.
    private const string Font = "AEHHVHHH BUHHUHHU CEHGGGHE DSIHHHIS EVGGUGGV FVGGUGGG GEHGNHHF HHHHVHHH IE44444E " +
        "J72222IC KHIKOKIH LGGGGGGV MHRLLHHH NHHPLJHH OEHHHHHE PUHHUGGG QEHHHLID RUHHUKIH SFGGE11U TV444444 " +
        "UHHHHHHE VHHHHHA4 WHHHLLLA XHHA4AHH YHHHA444 ZV1248GV 2EH1248V 3V2421HE 426AIV22 5VGU11HE 668GUHHE " +
        "7V124888 8EHHEHHE 9EHHF12C";
    private const string Base32 = "0123456789ABCDEFGHIJKLMNOPQRSTUV";
    private static readonly Dictionary<char, string> Glyphs = Font.Split(' ').ToDictionary(g => g[0], g => g.Substring(1));

    /// <summary>Upper-case letters and digits that cannot be mistaken for each other.</summary>
    internal const string VerificationChars = "ABCDEFGHJKLMNPRSTUVWXYZ23456789";

    /// <summary>The text centred on a light background; noisy shifts the letters and adds dots and lines.</summary>
    internal static byte[] Text(string text, int width, int height, int scale, bool noisy)
    {
        var rnd = Random.Shared;
        var px = new int[width * height];
        Array.Fill(px, 0xE8EEF4);
        if (noisy)
        {
            for (int i = 0; i < width * height / 12; i++)
            {
                px[rnd.Next(px.Length)] = rnd.Next(0x808080, 0xC0C0C0);
            }
        }
        int x0 = (width - (text.Length * 6 - 1) * scale) / 2;
        foreach (char c in text.ToUpperInvariant())
        {
            int y0 = (height - 7 * scale) / 2 + (noisy ? rnd.Next(-scale, scale + 1) : 0);
            if (Glyphs.TryGetValue(c, out string rows))
            {
                int color = noisy ? rnd.Next(0x50) << 16 | rnd.Next(0x50) << 8 | rnd.Next(0x60, 0xB0) : 0x203060;
                for (int r = 0; r < 7; r++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        if ((Base32.IndexOf(rows[r]) >> (4 - k) & 1) == 1)
                        {
                            Fill(px, width, height, x0 + k * scale, y0 + r * scale, scale, color);
                        }
                    }
                }
            }
            x0 += 6 * scale;
        }
        for (int i = 0; noisy && i < 3; i++)
        {
            int y = rnd.Next(height), dy = rnd.Next(-1, 2);
            for (int x = 0; x < width; x++, y = Math.Clamp(y + (x % 8 == 0 ? dy : 0), 0, height - 1))
            {
                px[y * width + x] = 0x606060;
            }
        }
        return Bmp(width, height, px);
    }

    private static void Fill(int[] px, int width, int height, int x, int y, int size, int color)
    {
        for (int j = Math.Max(y, 0); j < Math.Min(y + size, height); j++)
        {
            for (int i = Math.Max(x, 0); i < Math.Min(x + size, width); i++)
            {
                px[j * width + i] = color;
            }
        }
    }

    /// <summary>Bottom-up rows of blue, green, red bytes, each padded to 4 bytes.</summary>
    private static byte[] Bmp(int width, int height, int[] px)
    {
        int stride = (width * 3 + 3) & ~3;
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write((byte)'B'); w.Write((byte)'M'); w.Write(54 + stride * height); w.Write(0); w.Write(54);
        w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24);
        w.Write(0); w.Write(stride * height); w.Write(2835); w.Write(2835); w.Write(0); w.Write(0);
        for (int y = height - 1; y >= 0; y--)
        {
            for (int x = 0; x < width; x++)
            {
                int c = px[y * width + x];
                w.Write((byte)c); w.Write((byte)(c >> 8)); w.Write((byte)(c >> 16));
            }
            w.Write(new byte[stride - width * 3]);
        }
        return ms.ToArray();
    }
}
