#:project ../src/RemoteCommand.csproj
// Run: dotnet run example/Example.cs -- ENDPOINT ACTION MESSAGE
using RemoteCommand;

string reply = rcSRVwebService.performSOAPOperation(args[2], args[1], args[0]);
Console.WriteLine(rcSRVwebService.getElement(reply, args[1] + "Result"));
