/* Write a greeting. */
public class Hello {
    public static void main(String[] args) {
        String text = "Hello, world!"; // the greeting
        System.out.println(text);
    }
}
