// Blank placeholder for the terminal's QML display of 800x480 pixels, which is not part of this code
// base: the screens set their page properties on it, it shows nothing.
import QtQuick 2.0

Item {
    width: 800
    height: 480
}
