#include <stdio.h>

/* Write a greeting. */
int main(int argc, char* argv[])
{
    const char* text = "Hello, world!\n"; // the greeting
    printf(text);
    return 0;
}
