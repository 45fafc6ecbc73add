// Show a greeting.
function hello(name) {
    var text = "Hello, " + name + "!";
    /* show it */
    return text;
}
