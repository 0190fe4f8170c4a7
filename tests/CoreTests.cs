using System;
using System.IO;
using Newtonsoft.Json;
using PasswordExposureTest.Core;
using PasswordExposureTest.Enums;
using Xunit;

namespace PasswordExposureTest.Tests
{
    public class CoreTests
    {
        internal static object Deserialize(string json)
        {
            using (var reader = new StringReader(json))
            {
                return new JsonSerializer().Deserialize(reader, typeof(object));
            }
        }

        [Fact]
        public void ExposedDataReadsEachKindOfIdentity()
        {
            var data = new ExposedData(Deserialize(@"{
              'request': { 'domain': 'example.test' },
              'identities': [
                { 'email': 'Ann@Example.test', 'breaches': [
                  { 'name': 'old', 'description': 'Old', 'dataClasses': ['Passwords'], 'modifiedDate': '2015-03-01T00:00:00' },
                  { 'name': 'shop', 'description': '<p>Bad guy stole<br><a href=""https://shop.test/b"">our passwords</a></p>',
                    'dataClasses': ['Email addresses', 'Names'], 'modifiedDate': '2019-06-15T10:30:00' } ] },
                { 'firstName': 'Bob', 'lastName': 'Lee', 'breaches': [
                  { 'name': 'old', 'description': 'Old', 'dataClasses': ['Phone numbers'], 'modifiedDate': '2015-03-01T00:00:00' } ] },
                { 'email': 'cy@example.test', 'pages': [ 'https://paste.test/1' ] },
                { 'email': 'dee@example.test', 'breaches': [ { 'name': 'partial', 'dataClasses': ['Passwords'], 'modifiedDate': '2020-01-01T00:00:00' } ] }
              ] }"));

            Assert.Equal(3, data.TotalEntries);
            var ann = data.ExposedDataEntries["ann@example.test"];
            Assert.Equal(BreachCategories.Password | BreachCategories.Email | BreachCategories.Social, ann.Item1);
            Assert.Equal("shop", ann.Item2);
            var bob = data.ExposedDataEntries["bob#lee"];
            Assert.Equal(BreachCategories.Email, bob.Item1);
            Assert.Equal("old", bob.Item2);
            var cy = data.ExposedDataEntries["cy@example.test"];
            Assert.Equal(BreachCategories.Social, cy.Item1);
            Assert.Null(cy.Item2);
            Assert.False(data.ExposedDataEntries.ContainsKey("dee@example.test"));

            var shop = data.GetBreachDescriptionAndTimeStamp("shop");
            Assert.Equal(new DateTime(2019, 6, 15, 10, 30, 0), shop.Item1);
            Assert.Equal("Bad guy stole" + Environment.NewLine + "our passwords(https://shop.test/b)", shop.Item2);
            Assert.Null(data.GetBreachDescriptionAndTimeStamp("partial"));
        }

        [Fact]
        public void ExposedDataJoinsAnIdentityListedTwice()
        {
            var data = new ExposedData(Deserialize(@"{ 'identities': [
                { 'firstName': 'Ann', 'lastName': 'Lee', 'breaches': [
                  { 'name': 'new', 'description': 'New', 'dataClasses': ['Passwords'], 'modifiedDate': '2020-01-01T00:00:00' } ] },
                { 'firstName': 'ANN', 'lastName': 'lee', 'breaches': [
                  { 'name': 'old', 'description': 'Old', 'dataClasses': ['Email addresses'], 'modifiedDate': '2010-01-01T00:00:00' } ] },
                { 'email': 'cy@example.test', 'pages': [ 'https://paste.test/1' ] } ] }"));

            Assert.Equal(2, data.TotalEntries);
            Assert.Equal(Tuple.Create(BreachCategories.Password | BreachCategories.Email, "new"), data.ExposedDataEntries["ann#lee"]);
        }
    }
}
