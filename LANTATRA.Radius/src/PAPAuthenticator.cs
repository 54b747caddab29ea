/*
 * Checks and recovers passwords hidden with the RADIUS PAP scheme. In that scheme each 16-byte
 * block is XORed with the MD5 hash of the shared secret followed by a chaining value. Authenticate
 * hides the stored password again and compares it block by block with the received one, while
 * papRadiusPasswordDec reverses the hiding to return plain text. Both start the chain with the
 * request authenticator and call PAPEncryptBlock once per block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Collections;

namespace LANTATRA.Radius
{
    public static class PAPAuthenticator
    {
        #region Methods

        public static bool Authenticate(ref byte[] sharedSecret, byte[] rqAuthenticator, ref byte[] rqPassword, string dbPassword)
        {
            int dbPasswordLength;
            int paddedDbPasswordLength;
            byte[] paddedDbPassword;
            byte[] authData = new byte[16];
            byte[] cipherData = new byte[16];
            int encryptionRounds;

            // The stored password is padded with zeros up to a multiple of 16 bytes. For example,
            // 5 bytes pad to 16, 16 stay at 16, and 17 pad to 32.
            dbPasswordLength = paddedDbPasswordLength = Encoding.ASCII.GetByteCount(dbPassword);

            if (dbPasswordLength % 16 != 0)
                paddedDbPasswordLength += 16 - dbPasswordLength % 16;

            // A null received password or one whose length differs from the padded length is
            // rejected before any hashing.
            if (rqPassword == null || rqPassword.Length != paddedDbPasswordLength)
                return false;

            paddedDbPassword = new byte[paddedDbPasswordLength];
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(dbPassword), 0, paddedDbPassword, 0, dbPasswordLength);
            encryptionRounds = paddedDbPasswordLength / 16;
            Buffer.BlockCopy(rqAuthenticator, 0, authData, 0, 16);
            for (int j = 0; j < encryptionRounds; j++)
            {
                Buffer.BlockCopy(paddedDbPassword, j * 16, cipherData, 0, 16);
                PAPEncryptBlock(ref sharedSecret, ref authData, ref cipherData);
                for (int i = 0; i < 16; i++)
                {
                    // The first differing byte rejects at once, so later blocks are not hashed.
                    if (cipherData[i] != rqPassword[j * 16 + i])
                        return false;
                }
                // The next block is chained on the ciphertext just produced, so each block depends
                // on every block before it.
                Buffer.BlockCopy(cipherData, 0, authData, 0, 16);
            }
            return true;
        }

        static void PAPEncryptBlock(ref byte[] sharedSecret, ref byte[] authData, ref byte[] cipherData)
        {
            MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
            // The hash input is the shared secret followed by the 16-byte chaining value.
            byte[] hashSource = new byte[sharedSecret.Length + 16];
            Buffer.BlockCopy(sharedSecret, 0, hashSource, 0, sharedSecret.Length);
            Buffer.BlockCopy(authData, 0, hashSource, sharedSecret.Length, 16);
            BitArray t1 = new BitArray(cipherData);
            BitArray t2 = new BitArray(md5CSP.ComputeHash(hashSource));
            // The two 128-bit arrays are XORed, and the result is written back into cipherData,
            // which the caller then reads as the output block.
            t1.Xor(t2).CopyTo(cipherData, 0);
        }

        #endregion

        public static string papRadiusPasswordDec(ref byte[] sharedSecret, byte[] rqAuthenticator, ref byte[] rqPassword)
        {
            int passwordLength;
            int paddedPasswordLength;
            byte[] paddedPassword;
            byte[] authData = new byte[16];
            byte[] cipherData = new byte[16];
            int encryptionRounds;

            // A received length that is not a multiple of 16 is extended with zeros. For example,
            // 20 bytes become 32, giving two rounds.
            passwordLength = paddedPasswordLength = rqPassword.Length;

            if (passwordLength % 16 != 0)
                paddedPasswordLength += 16 - passwordLength % 16;

            paddedPassword = new byte[paddedPasswordLength];
            Buffer.BlockCopy(rqPassword, 0, paddedPassword, 0, passwordLength);
            encryptionRounds = paddedPasswordLength / 16;
            Buffer.BlockCopy(rqAuthenticator, 0, authData, 0, 16);
            string final = String.Empty;
            for (int j = 0; j < encryptionRounds; j++)
            {
                Buffer.BlockCopy(paddedPassword, j * 16, cipherData, 0, 16);
                PAPEncryptBlock(ref sharedSecret, ref authData, ref cipherData);
                // Zero padding is stripped from each decoded block, and a NUL byte inside the
                // password is dropped as well.
                final += Encoding.ASCII.GetString(cipherData).Replace("\0", "");
                // Unlike Authenticate, decoding chains on the received ciphertext block rather
                // than the decoded output, which follows the way the hiding side chained.
                Buffer.BlockCopy(paddedPassword, j * 16, authData, 0, 16);
            }
            return final;
        }
    }
}
