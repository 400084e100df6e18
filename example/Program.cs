// Passes the first three command-line arguments to Crypt as action, key and text, then prints its
// result.
System.Console.WriteLine(new Encryption.Encryption().Crypt(args[0], args[1], args[2]));
