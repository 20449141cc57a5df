using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;

/// <summary>
/// Diffie-Hellman key agreement of the socket handshake, over the 1024-bit MODP group of RFC 2409
/// (Oakley group 2, generator 2). GetPublicKey gives g^x mod p as a decimal string for
/// NET_CONNECT_REQ.publicKey; GenerateSecretKey takes the server's decimal public key y and sets
/// secret to y^x mod p as a decimal string, which keys the RC4 of every frame body and is hashed
/// with the server's random string into the handshake fingerprint.
/// </summary>
public class DiffieHellmanUtil
{
    private static readonly BigInteger P = BigInteger.Parse(
        "00FFFFFFFFFFFFFFFFC90FDAA22168C234C4C6628B80DC1CD129024E088A67CC74020BBEA63B139B22514A08798E3404DD"
        + "EF9519B3CD3A431B302B0A6DF25F14374FE1356D6D51C245E485B576625E7EC6F44C42E9A637ED6B0BFF5CB6F406B7ED"
        + "EE386BFB5A899FA5AE9F24117C4B1FE649286651ECE65381FFFFFFFFFFFFFFFF", NumberStyles.HexNumber);

    private static readonly BigInteger G = 2;

    private static DiffieHellmanUtil instance;

    private BigInteger privateKey;

    public string secret;

    private DiffieHellmanUtil()
    {
        byte[] bytes = new byte[33];
        RandomNumberGenerator.Fill(bytes);
        bytes[bytes.Length - 1] = 0;
        privateKey = new BigInteger(bytes) % (P - 2) + 1;
    }

    public static DiffieHellmanUtil getInstanse()
    {
        if (instance == null)
        {
            instance = new DiffieHellmanUtil();
        }
        return instance;
    }

    public string GetPublicKey()
    {
        return BigInteger.ModPow(G, privateKey, P).ToString();
    }

    public void GenerateSecretKey(string publicKey)
    {
        secret = BigInteger.ModPow(BigInteger.Parse(publicKey), privateKey, P).ToString();
    }
}
