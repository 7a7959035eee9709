/*
 * Reversible transforms that keep stored values from holding the plain number. SecureInt stores
 * the bitwise NOT of x + 257, and SecureFloat stores -2x + 431; each Decrypt undoes its transform,
 * e.g. int 0 becomes -258 and back again. Zero and One give the stored form of those values.
 */
using UnityEngine;

public class SecureInt
{
    public static int Zero
    {
        get
        {
            return Encrypt(0);
        }
    }

    public static int One
    {
        get
        {
            return Encrypt(1);
        }
    }

    public static int Encrypt(int original)
    {
        return (~(original + 257));
    }

    public static int Decrypt(int encryptedValue)
    {
        return ((~encryptedValue) - 257);
    }
}

public class SecureFloat
{
    public static float Zero
    {
        get
        {
            return Encrypt(0);
        }
    }

    public static float Encrypt(float original)
    {
        return (-2 * original + 431);
    }

    public static float Decrypt(float encryptedValue)
    {
        return ((encryptedValue - 431) / -2);
    }
}
