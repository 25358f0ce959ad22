/*
 * Exercises the game's public helpers: receipt signature checking, loading RSA public keys, XML
 * serialization, math and component extensions, and in-game purchases. The last two tests share
 * static Persistent balances and its OnChangeHard event, so each sets the balances it needs before
 * asserting and clears its handler afterwards.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using PublicKeyConvert;
using SerializeHelpers;
using Unibill.Impl;
using UnityEngine;
using Xunit;

public class PublicCallTests : GameTest
{
    [Fact]
    public void ReceiptCheckStaysFalseWithoutTheGamesKey()
    {
        using (var rsa = RSA.Create(2048))
        {
            var receipt = "{\"orderId\":\"1\"}";
            var signature = Convert.ToBase64String(rsa.SignData(Encoding.ASCII.GetBytes(receipt), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
            // The signature is genuine for a freshly made key, so false shows IsValid rejects
            // signatures that do not match its own key.
            Assert.False(InAppChecker.IsValid(receipt, signature));
        }
    }

    [Fact]
    public void PemKeyLoaderVerifiesSignaturesOfItsKey()
    {
        using (var rsa = RSA.Create(2048))
        {
            var data = Encoding.ASCII.GetBytes("receipt");
            var signature = rsa.SignData(data, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);

            // The string overload takes base64 of the DER SubjectPublicKeyInfo exported here.
            using (var key = PEMKeyLoader.CryptoServiceProviderFromPublicKeyInfo(Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo())))
            {
                Assert.True(key.VerifyData(data, "SHA1", signature));
                // The same signature over other data must fail, so the check covers content, not
                // just format.
                Assert.False(key.VerifyData(Encoding.ASCII.GetBytes("forged"), "SHA1", signature));
            }
        }
    }

    [Fact]
    public void PemKeyLoaderGivesNullForBadInput()
    {
        // Non-base64 text and two byte sequences the loader cannot parse must each give null
        // rather than throw.
        Assert.Null(PEMKeyLoader.CryptoServiceProviderFromPublicKeyInfo("not base64!"));
        Assert.Null(PEMKeyLoader.CryptoServiceProviderFromPublicKeyInfo(new byte[] { 0x30, 0x81, 0x9F, 0x30, 0x0D, 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x02, 0x05, 0x00 }));
        Assert.Null(PEMKeyLoader.CryptoServiceProviderFromPublicKeyInfo(new byte[] { 0x02, 0x01, 0x00 }));
    }

    public class Sample
    {
        public string Name;
        public int Count;
    }

    [Fact]
    public void SerializeHelperWritesAndReadsBack()
    {
        // Sample has only simple fields, so no extra types are passed; the file lands in the
        // working directory.
        SerializeHelper.SerializeToFile(new Sample { Name = "level", Count = 3 }, "sample.xml", new Type[0]);

        var fromFile = SerializeHelper.DeserializeFromFile<Sample>("sample.xml", new Type[0], null);
        var fromText = SerializeHelper.Deserialize<Sample>(File.ReadAllText("sample.xml"), new Type[0], null);

        Assert.Equal("level", fromFile.Name);
        Assert.Equal(3, fromFile.Count);
        Assert.Equal("level", fromText.Name);
        Assert.Equal(3, fromText.Count);
    }

    [Fact]
    public void HelpersRoundCheckAndHandleComponents()
    {
        // 3.14159 kept to 2 digits gives 3.14.
        Assert.Equal(3.14f, 3.14159f.Trunc(2));
        Assert.True(new Vector3(float.NaN, float.NaN, float.NaN).IsNan());
        // IsNan holds only when all three components are NaN.
        Assert.False(new Vector3(float.NaN, 0f, float.NaN).IsNan());
        Assert.Equal(BillingPlatform.PaymentWall, ApplicationUtils.CurrentPlatform);

        var go = new GameObject("Helper");
        var script = go.GetOrAddComponent<TestScript>();
        // A second call returns the existing component instead of adding one.
        Assert.Same(script, go.GetOrAddComponent<TestScript>());
        go.RemoveComponent<TestScript>();
        Assert.Null(go.GetComponent<TestScript>());
        // Removing an absent component must not throw.
        go.RemoveComponent<TestScript>();

        var original = go.AddComponent<LevelObject>();
        original.methodName = "Open";
        // The clone copies field values and gets Unity's "(Clone)" name suffix.
        var clone = (LevelObject)original.Instantiate();
        Assert.NotSame(original, clone);
        Assert.Equal("Helper(Clone)", clone.name);
        Assert.Equal("Open", clone.methodName);
    }

    [Fact]
    public void PurchaseChargesBothCurrenciesOnlyWhenBothSuffice()
    {
        Persistent.SoftCurrency = 10;
        Persistent.HardCurrency = 2;

        // 11 exceeds soft 10 and 3 exceeds hard 2; unchanged balances prove no partial charge.
        Assert.False(PurchaseController.Purch(new Price(11, 1)));
        Assert.False(PurchaseController.Purch(new Price(1, 3)));
        Assert.Equal(10, Persistent.SoftCurrency);
        Assert.Equal(2, Persistent.HardCurrency);

        // Exact balances suffice: 10-10 and 2-2 both leave 0.
        Assert.True(PurchaseController.Purch(new Price(10, 2)));
        Assert.Equal(0, Persistent.SoftCurrency);
        Assert.Equal(0, Persistent.HardCurrency);
    }

    [Fact]
    public void BalancesClampAtZeroAndAnnounceEachChange()
    {
        var announced = -1;
        Persistent.OnChangeHard += value => announced = value;
        Persistent.HardCurrency = 3;
        // 3-5 gives -2, which clamps to 0 and is announced as 0.
        Persistent.HardCurrency -= 5;

        Assert.Equal(0, Persistent.HardCurrency);
        Assert.Equal(0, announced);
        Persistent.OnChangeHard = null;
    }
}
