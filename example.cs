/*
 * Builds one OnlineValueMessage and prints its XML and JSON output decoded as UTF-8 text and its
 * Bond output as a hex string.
 */
#:project src/AzureServiceBusShared.csproj
using System;
using System.Text;
using AzureServiceBusShared;

var message = new OnlineValueMessage { strVarProject = "P", strVarName = "T", nVarID = 7, fValue = 21.5, nTime_s = 100, nTime_milli = 250 };
Console.WriteLine(Encoding.UTF8.GetString(message.ConvertToXmlByteArray()));
Console.WriteLine(Encoding.UTF8.GetString(message.ConvertToJsonByteArray()));
Console.WriteLine(Convert.ToHexString(message.ConvertToBondByteArray()));
