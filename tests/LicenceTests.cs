/*
 * Checks that LicenseManager.Validate refuses both import types, each of which names a different
 * licence key provider.
 */
using System;
using System.ComponentModel;
using Xunit;

namespace Tests
{
    public class LicenceTests
    {
        [Fact]
        public void TypesNamingEitherLicenceProviderAreRefused()
        {
            // QuizImport.QuizParser names Licensing.LicenseKeyProvider; QWConverter names Licensing2's.
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(QuizImport.QuizParser)));
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(QWImport.Front.QWConverter)));
        }
    }
}
