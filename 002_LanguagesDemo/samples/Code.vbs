' Show a greeting.
Dim text
text = "Hello, world!"
If Len(text) > 0 Then
    MsgBox text
End If
