' Console entry point that prints one fixed greeting line.
Imports System

Module Hello
    ' Write a greeting.
    Sub Main()
        Dim text As String = "Hello, world!"
        ' WriteLine adds a line terminator after the text.
        Console.WriteLine(text)
    End Sub
End Module
